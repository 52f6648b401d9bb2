using System;
using System.Diagnostics;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 宿主（Revit）进程：插件运行在宿主进程内，主窗口即当前进程的主窗口
    /// </summary>
    public static class RevitProcess
    {
        /// <summary>
        /// 获取宿主主窗口句柄，没有主窗口时为 IntPtr.Zero。
        /// Where the platform reports no native main window (Mono), the process's first shown form
        /// is the host's main window.
        /// </summary>
        public static IntPtr GetMainWindowHandle()
        {
            using (Process process = Process.GetCurrentProcess())
            {
                if (process.MainWindowHandle != IntPtr.Zero)
                {
                    return process.MainWindowHandle;
                }
            }
            foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
            {
                if (!form.IsDisposed && form.Visible)
                {
                    return form.Handle;
                }
            }
            return IntPtr.Zero;
        }
    }
}
