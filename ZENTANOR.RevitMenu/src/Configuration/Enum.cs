/*
 * Ribbon item layouts read from the menu XML, and Revit release bit flags that one item can
 * combine.
 */
using System;

namespace ZENTANOR.RevitMenu.Configuration
{
    public enum ButtonStyles
    {
        Separator,
        Large,
        Pushdown,
        Stacked
    }

    [Flags]
    public enum RevitVer
    {
        Unkonw = 0,
        R12 = 1,
        R13 = 2,
        R14 = 4,
        R15 = 8
    }
}
