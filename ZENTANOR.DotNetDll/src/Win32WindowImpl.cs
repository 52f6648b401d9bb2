using System;
using System.Diagnostics;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    ///   Provides a simple wrapper around IWin32Window.
    /// </summary>
    public class Win32WindowImpl : System.Windows.Forms.IWin32Window
    {
        private IntPtr handle;

        /// <summary>
        /// 为Win32API设置父窗体下的窗体对象（弹出窗口需要设置父窗）
        /// 默认为当前进程包含的第一个无父窗体的窗体
        /// </summary>
        public Win32WindowImpl()
        {
            // The handle is captured once at construction; a main window created later is not
            // picked up by this instance.
            this.handle = CurrentMainWindow;
        }
        public Win32WindowImpl(IntPtr handle)
        {
            this.handle = handle;
        }

        /// <summary>
        ///   IWin32Window API Hook
        /// </summary>
        public IntPtr Handle { get { return this.handle; } }

        /// <summary>
        /// 获取当前进程包含的第一个无父窗体的窗体指针
        /// </summary>
        public static IntPtr CurrentMainWindow
        {
            get
            {
                Process current = Process.GetCurrentProcess();
                // Process.GetCurrentProcess never returns null here, and MainWindowHandle is
                // IntPtr.Zero when the process has no visible main window, so callers may receive
                // a zero owner handle.
                if (current != null) { return current.MainWindowHandle; }
                return IntPtr.Zero;
            }
        }
    }
}
