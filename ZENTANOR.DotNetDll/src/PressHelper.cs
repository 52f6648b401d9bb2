using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 向窗口发送按键，如向主程序发送快捷键
    /// </summary>
    public static class PressHelper
    {
        /// <summary>
        /// 向窗口（本程序的WinForms窗口）投递一个键的按下消息（WM_KEYDOWN）：字母按其大写，Esc为27
        /// </summary>
        public static void KeyPress(IntPtr hWnd, char key)
        {
            Control control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            if (control == null) return;
            Message keyDown = Message.Create(hWnd, 0x0100, new IntPtr(char.ToUpperInvariant(key)), IntPtr.Zero);
            control.BeginInvoke((Action)(() => control.PreProcessMessage(ref keyDown)));
        }

        /// <summary>
        /// 依次发送各个键，如"KS"
        /// </summary>
        public static void KeyPress(IntPtr hWnd, string keys)
        {
            foreach (char key in keys)
            {
                KeyPress(hWnd, key);
            }
        }
    }
}
