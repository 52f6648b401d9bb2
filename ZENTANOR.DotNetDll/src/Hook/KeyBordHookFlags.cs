/*
 * Hook kinds as bits; Keybord | Mouse | WinMsg is 7.
 */
using System;

namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// 钩子类型
    /// </summary>
    [Flags]
    public enum KeyBordHookFlags
    {
        Keybord = 1,
        Mouse = 2,
        WinMsg = 4
    }
}
