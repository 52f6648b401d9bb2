using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// Win32 API(user32.dll)窗口和光标方法
    /// </summary>
    public static class Win32APIMethod
    {
        /// <summary>
        /// 屏幕或窗口客户区上的点(像素)
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINTAPI
        {
            public int X;
            public int Y;

            public POINTAPI(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }

            public PointF ToPointF()
            {
                return new PointF(this.X, this.Y);
            }
        }

        private const uint WM_CLOSE = 0x0010;
        private const int SW_SHOWNORMAL = 1;
        private const uint RDW_INVALIDATE = 0x0001;
        private const uint RDW_ERASE = 0x0004;
        private const uint RDW_ALLCHILDREN = 0x0080;
        private const uint RDW_UPDATENOW = 0x0100;

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(ref POINTAPI lpPoint);

        [DllImport("user32.dll")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref POINTAPI lpPoint);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(HandleRef hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SetActiveWindow(HandleRef hWnd);

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(HandleRef hWnd, bool bEnable);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", EntryPoint = "RedrawWindow")]
        private static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowText", CharSet = CharSet.Auto)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// 立即重绘窗口及其子窗口
        /// </summary>
        public static bool RedrawWindow(IntPtr hWnd)
        {
            return RedrawWindow(hWnd, IntPtr.Zero, IntPtr.Zero, RDW_INVALIDATE | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW);
        }

        /// <summary>
        /// 显示并激活窗口(最小化或最大化的窗口恢复原大小)
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd)
        {
            return ShowWindow(hWnd, SW_SHOWNORMAL);
        }

        /// <summary>
        /// 关闭窗口(发送关闭消息)
        /// </summary>
        public static void CloseWindow(IntPtr hWnd)
        {
            SendMessage(hWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// 窗口的标题文本
        /// </summary>
        public static string GetWindowText(IntPtr hWnd)
        {
            StringBuilder text = new StringBuilder(GetWindowTextLength(hWnd) + 1);
            GetWindowText(hWnd, text, text.Capacity);
            return text.ToString();
        }

        /// <summary>
        /// 窗口的全部子窗口(含子窗口的子窗口)
        /// </summary>
        public static WindowInfo[] GetChildWindows(IntPtr hWndParent)
        {
            List<WindowInfo> windows = new List<WindowInfo>();
            EnumChildWindows(hWndParent, (hWnd, lParam) =>
            {
                windows.Add(new WindowInfo(hWnd, GetWindowText(hWnd)));
                return true;
            }, IntPtr.Zero);
            return windows.ToArray();
        }
    }
}
