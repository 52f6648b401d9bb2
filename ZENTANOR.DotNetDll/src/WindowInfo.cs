using System;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 窗口信息：句柄和标题文本
    /// </summary>
    public class WindowInfo
    {
        public WindowInfo(IntPtr hwnd, string text)
        {
            this.Hwnd = hwnd;
            this.Text = text;
        }

        public IntPtr Hwnd { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// 附加信息，由调用者设置（如窗口对应的视图）
        /// </summary>
        public object Tag { get; set; }
    }
}
