/*
 * Declares a disposable activity hook that reports mouse, keyboard and window-procedure activity
 * through WinForms event types, with Start and Stop bracketing the time it listens and ViewHwnd
 * holding a window handle.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// 鼠标/键盘活动钩子接口
    /// </summary>
    public interface IActivityHook : IDisposable
    {
        IntPtr ViewHwnd { get; set; }
        void RaiseMouseEvent();
        /// <summary>
        /// MouseActivity carries MouseActivityEventArgs alongside the separate per-kind mouse
        /// events.
        /// </summary>
        event EventHandler<MouseActivityEventArgs> MouseActivity;
        event MouseEventHandler MouseClick;
        event MouseEventHandler MouseDoubleClick;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseMove;
        event MouseEventHandler MouseUp;
        event MouseEventHandler MouseWheel;
        event EventHandler MouseEnter;
        event EventHandler MouseHover;
        event EventHandler MouseLeave;
        event KeyEventHandler KeyDown;
        event KeyPressEventHandler KeyPress;
        event KeyEventHandler KeyUp;
        event EventHandler<MessageEventArgs> WndProc;
        void Start();
        void Stop();
    }
}
