using System;
using System.Runtime.InteropServices;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 向窗口发送按键（WM_KEYDOWN、WM_KEYUP），如向主程序发送快捷键
    /// </summary>
    public static class PressHelper
    {
        private const uint WM_KEYDOWN = 0x0100;
        private const uint WM_KEYUP = 0x0101;

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 发送一个键：字母按其大写的虚拟键码，其余字符按其字符码（如Esc为27）
        /// </summary>
        public static void KeyPress(IntPtr hWnd, char key)
        {
            IntPtr vk = new IntPtr(char.ToUpperInvariant(key));
            PostMessage(hWnd, WM_KEYDOWN, vk, IntPtr.Zero);
            PostMessage(hWnd, WM_KEYUP, vk, IntPtr.Zero);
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
