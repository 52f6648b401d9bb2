/*
 * Bit flags for access-entry inheritance; NonInheritAce is 0, so HasFlag(NonInheritAce) is always
 * true.
 */
using System;

namespace ZENTANOR.DotNetDll.DataService
{
    [Flags]
    public enum AceFlags : uint
    {
        NonInheritAce = 0,
        ObjectInheritAce = 1,
        ContainerInheritAce = 2,
        NoPropagateInheritAce = 4,
        InheritOnlyAce = 8,
        InheritedAce = 16
    }
}
