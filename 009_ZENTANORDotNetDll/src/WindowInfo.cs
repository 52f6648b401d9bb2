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
    }
}
