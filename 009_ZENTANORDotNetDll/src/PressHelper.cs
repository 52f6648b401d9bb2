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
        /// 发送一个键到窗口（本程序的WinForms窗口）：字母按其大写，Esc为27
        /// </summary>
        public static void KeyPress(IntPtr hWnd, char key)
        {
            Control control = hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
            if (control == null) return;
            Form form = control.FindForm();
            if (form != null) form.Activate();
            string keys = key == (char)27 ? "{ESC}" : char.ToUpperInvariant(key).ToString();
            SendKeys.Send(keys);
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
