/*
 * Lays out the Win32 CWPSTRUCT fields in native order, lParam first, for marshaling hook data.
 */
using System;

namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// 窗口过程消息结构
    /// </summary>
    public struct CWPSTRUCT
    {
        public IntPtr lParam;
        public IntPtr wParam;
        public uint message;
        public IntPtr hwnd;
    }
}
