using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 窗口和光标方法(Win32 API的窗口函数)，作用于本程序的WinForms窗口：user32.dll在Mono下没有这些函数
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

        /// <summary>
        /// The window behind a handle, if it is one of this program's own WinForms windows.
        /// </summary>
        private static Control FromHandle(IntPtr hWnd)
        {
            return hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
        }

        public static bool GetCursorPos(ref POINTAPI lpPoint)
        {
            Point pt = Cursor.Position;
            lpPoint = new POINTAPI(pt.X, pt.Y);
            return true;
        }

        public static bool ScreenToClient(IntPtr hWnd, ref POINTAPI lpPoint)
        {
            Control control = FromHandle(hWnd);
            if (control == null) return false;
            Point pt = control.PointToClient(new Point(lpPoint.X, lpPoint.Y));
            lpPoint = new POINTAPI(pt.X, pt.Y);
            return true;
        }

        public static bool SetForegroundWindow(HandleRef hWnd)
        {
            Control control = FromHandle(hWnd.Handle);
            Form form = control == null ? null : control.FindForm();
            if (form == null) return false;
            form.Activate();
            return true;
        }

        public static IntPtr SetActiveWindow(HandleRef hWnd)
        {
            Form previous = Form.ActiveForm;
            SetForegroundWindow(hWnd);
            return previous == null ? IntPtr.Zero : previous.Handle;
        }

        /// <summary>
        /// True when the window was disabled before.
        /// </summary>
        public static bool EnableWindow(HandleRef hWnd, bool bEnable)
        {
            Control control = FromHandle(hWnd.Handle);
            if (control == null) return false;
            bool wasDisabled = !control.Enabled;
            control.Enabled = bEnable;
            return wasDisabled;
        }

        /// <summary>
        /// Puts the window into the new parent and gives the old parent's handle.
        /// </summary>
        public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            Control child = FromHandle(hWndChild);
            if (child == null) return IntPtr.Zero;
            Control oldParent = child.Parent;
            Form form = child as Form;
            if (form != null) form.TopLevel = false;
            child.Parent = FromHandle(hWndNewParent);
            return oldParent == null ? IntPtr.Zero : oldParent.Handle;
        }

        /// <summary>
        /// 立即重绘窗口及其子窗口
        /// </summary>
        public static bool RedrawWindow(IntPtr hWnd)
        {
            Control control = FromHandle(hWnd);
            if (control == null) return false;
            control.Refresh();
            return true;
        }

        /// <summary>
        /// 显示并激活窗口(最小化或最大化的窗口恢复原大小)
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd)
        {
            Control control = FromHandle(hWnd);
            if (control == null) return false;
            bool wasVisible = control.Visible;
            Form form = control as Form;
            if (form != null && form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
            control.Show();
            if (form != null) form.Activate();
            return wasVisible;
        }

        /// <summary>
        /// 关闭窗口(发送关闭消息)
        /// </summary>
        public static void CloseWindow(IntPtr hWnd)
        {
            Form form = FromHandle(hWnd) as Form;
            if (form != null) form.Close();
        }

        /// <summary>
        /// 窗口的标题文本
        /// </summary>
        public static string GetWindowText(IntPtr hWnd)
        {
            Control control = FromHandle(hWnd);
            return control == null ? string.Empty : control.Text;
        }

        /// <summary>
        /// 窗口的全部子窗口(含子窗口的子窗口)
        /// </summary>
        public static WindowInfo[] GetChildWindows(IntPtr hWndParent)
        {
            List<WindowInfo> windows = new List<WindowInfo>();
            Control parent = FromHandle(hWndParent);
            if (parent != null) AddChildWindows(parent, windows);
            return windows.ToArray();
        }

        private static void AddChildWindows(Control parent, List<WindowInfo> windows)
        {
            foreach (Control child in parent.Controls)
            {
                windows.Add(new WindowInfo(child.Handle, child.Text));
                AddChildWindows(child, windows);
            }
        }
    }
}
