/*
 * Declares a class with one static string-to-int dictionary field, null until assigned.
 */
using System.Collections.Generic;

internal class r
{
    internal static Dictionary<string, int> bd;
}
