using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// Base of the activity hooks: holds the view window and the events, and raises
    /// MouseActivity through OnMouseActivity. Subclasses decide how activity is observed.
    /// </summary>
    public abstract class ActivityHookImpl : IActivityHook
    {
        /// <summary>
        /// Key of the MouseActivity handlers in Events.
        /// </summary>
        public static readonly object EventMouseActivity = new object();

        private EventHandlerList events;

        protected IntPtr hwnd;

        protected EventHandlerList Events
        {
            get
            {
                if (events == null)
                {
                    events = new EventHandlerList();
                }
                return events;
            }
        }

        public IntPtr ViewHwnd
        {
            get { return hwnd; }
            set { hwnd = value; }
        }

        public event EventHandler<MouseActivityEventArgs> MouseActivity
        {
            add { Events.AddHandler(EventMouseActivity, value); }
            remove { Events.RemoveHandler(EventMouseActivity, value); }
        }

        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseDoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseWheel;
        public event EventHandler MouseEnter;
        public event EventHandler MouseHover;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;
        public event EventHandler<MessageEventArgs> WndProc;

        /// <summary>
        /// Raises the current mouse state again; by default nothing is raised.
        /// </summary>
        public virtual void RaiseMouseEvent()
        {
        }

        public abstract void Start();

        public abstract void Stop();

        /// <summary>
        /// Raises MouseActivity, then the matching MouseMove, MouseDown, MouseUp, MouseClick,
        /// MouseDoubleClick, MouseWheel, MouseHover or MouseLeave event.
        /// </summary>
        protected virtual void OnMouseActivity(MouseActivityEventArgs e)
        {
            EventHandler<MouseActivityEventArgs> handler = Events[EventMouseActivity] as EventHandler<MouseActivityEventArgs>;
            if (handler != null)
            {
                handler(this, e);
            }
            switch (e.ActivityType)
            {
                case MouseActivityType.MouseMove:
                    Raise(MouseMove, e);
                    break;
                case MouseActivityType.LButtonDown:
                case MouseActivityType.RButtonDown:
                case MouseActivityType.MButtonDown:
                case MouseActivityType.XButtonDown:
                    Raise(MouseDown, e);
                    break;
                case MouseActivityType.LButtonUp:
                case MouseActivityType.RButtonUp:
                case MouseActivityType.MButtonUp:
                case MouseActivityType.XButtonUp:
                    Raise(MouseUp, e);
                    Raise(MouseClick, e);
                    break;
                case MouseActivityType.LButtonDbClick:
                case MouseActivityType.RButtonDbClick:
                case MouseActivityType.MButtonDbClick:
                case MouseActivityType.XButtonDbClick:
                    Raise(MouseDoubleClick, e);
                    break;
                case MouseActivityType.MouseWheel:
                    Raise(MouseWheel, e);
                    break;
                case MouseActivityType.MouseHover:
                    if (MouseHover != null) MouseHover(this, e);
                    break;
                case MouseActivityType.MouseLeave:
                    if (MouseLeave != null) MouseLeave(this, e);
                    break;
            }
        }

        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown(this, e);
        }

        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null) KeyPress(this, e);
        }

        protected virtual void OnKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null) KeyUp(this, e);
        }

        protected virtual void OnWndProc(MessageEventArgs e)
        {
            if (WndProc != null) WndProc(this, e);
        }

        private void Raise(MouseEventHandler handler, MouseEventArgs e)
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Removes every handler.
        /// </summary>
        public virtual void Dispose()
        {
            if (events != null)
            {
                events.Dispose();
                events = null;
            }
        }
    }
}
