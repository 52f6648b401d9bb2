using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// Observes the mouse, keyboard and window messages of this program's windows as they pass
    /// its message loop (an application message filter); flags choose which are reported. Mouse
    /// positions are reported in screen coordinates. Nothing is consumed.
    /// </summary>
    public class UserActivityHook : ActivityHookImpl, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020D;

        private readonly KeyBordHookFlags flags;
        private readonly bool viewOnly;
        private bool started;

        public UserActivityHook(KeyBordHookFlags flags, IntPtr viewHwnd)
            : this(flags, viewHwnd, false)
        {
        }

        /// <summary>
        /// With viewOnly, only messages to the view window are reported.
        /// </summary>
        protected UserActivityHook(KeyBordHookFlags flags, IntPtr viewHwnd, bool viewOnly)
        {
            this.flags = flags;
            this.hwnd = viewHwnd;
            this.viewOnly = viewOnly;
        }

        public override void Start()
        {
            if (!started)
            {
                Application.AddMessageFilter(this);
                started = true;
            }
        }

        public override void Stop()
        {
            if (started)
            {
                Application.RemoveMessageFilter(this);
                started = false;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (viewOnly && m.HWnd != hwnd)
            {
                return false;
            }
            if ((flags & KeyBordHookFlags.Mouse) != 0 && m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST)
            {
                int delta = m.Msg == (int)MouseActivityType.MouseWheel ? (short)((long)m.WParam >> 16) : 0;
                int clicks = m.Msg == (int)MouseActivityType.LButtonDbClick || m.Msg == (int)MouseActivityType.RButtonDbClick
                    || m.Msg == (int)MouseActivityType.MButtonDbClick || m.Msg == (int)MouseActivityType.XButtonDbClick ? 2 : 1;
                System.Drawing.Point p = Control.MousePosition;
                OnMouseActivity(new MouseActivityEventArgs((MouseActivityType)m.Msg, Control.MouseButtons, clicks, p.X, p.Y, delta));
            }
            if ((flags & KeyBordHookFlags.Keybord) != 0)
            {
                switch (m.Msg)
                {
                    case WM_KEYDOWN:
                        OnKeyDown(new KeyEventArgs((Keys)(long)m.WParam | Control.ModifierKeys));
                        break;
                    case WM_KEYUP:
                        OnKeyUp(new KeyEventArgs((Keys)(long)m.WParam | Control.ModifierKeys));
                        break;
                    case WM_CHAR:
                        OnKeyPress(new KeyPressEventArgs((char)(long)m.WParam));
                        break;
                }
            }
            if ((flags & KeyBordHookFlags.WinMsg) != 0)
            {
                OnWndProc(new MessageEventArgs(m));
            }
            return false;
        }

        public override void Dispose()
        {
            Stop();
            base.Dispose();
        }
    }

    /// <summary>
    /// Reports the mouse and window messages of the view window only.
    /// </summary>
    public class WndProcHook : UserActivityHook
    {
        public WndProcHook(IntPtr viewHwnd)
            : base(KeyBordHookFlags.Mouse | KeyBordHookFlags.WinMsg, viewHwnd, true)
        {
        }
    }
}
