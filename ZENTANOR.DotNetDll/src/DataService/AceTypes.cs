/*
 * Numbers the access-entry kinds allowed, denied and audit as 0, 1 and 2.
 */
using System;

namespace ZENTANOR.DotNetDll.DataService
{
    [Flags]
    public enum AceTypes : uint
    {
        AccessAllowed = 0,
        AccessDenied = 1,
        Audit = 2
    }
}
