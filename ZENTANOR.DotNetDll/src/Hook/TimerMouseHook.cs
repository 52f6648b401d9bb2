/*
 * Reports mouse movement by polling the cursor position on a WinForms timer every 10 ms. Start
 * creates the timer if needed and Stop tears it down, so a Start after Stop builds a new one. Each
 * tick does nothing unless a handler is registered under EventMouseActivity; otherwise it reads
 * the cursor and raises a MouseMove event when there is no earlier position or the position has
 * changed. RaiseMouseEvent forces an event with the current position and records it, so the next
 * tick does not repeat it. Dispose runs the base cleanup and then stops the timer, and the
 * finalizer calls Dispose.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Hook
{
    public class TimerMouseHook : ActivityHookImpl
    {
        /// <summary>
        /// Last reported position, null until the first report; Stop does not clear it, so after a
        /// restart the first tick raises only if the cursor has moved since.
        /// </summary>
        private Win32APIMethod.POINTAPI? lastCursorPos;
        private Timer timer;

        public TimerMouseHook()
            : this(IntPtr.Zero)
        {
        }
        public TimerMouseHook(IntPtr viwHwnd)
        {
            timer = null;
            lastCursorPos = null;
            hwnd = viwHwnd;
        }
        /// <summary>
        /// 引发Mouse事件
        /// </summary>
        public override void RaiseMouseEvent()
        {
            if (Events[ActivityHookImpl.EventMouseActivity] != null)
            {
                Win32APIMethod.POINTAPI pointApi = new Win32APIMethod.POINTAPI();
                Win32APIMethod.GetCursorPos(ref pointApi);
                this.lastCursorPos = pointApi;

                this.OnMouseActivity(new MouseActivityEventArgs(MouseActivityType.MouseMove, MouseButtons.None, 0, pointApi.X, pointApi.Y, 0));
            }
        }
        /// <summary>
        /// 开始
        /// </summary>
        public override void Start()
        {
            if (this.timer == null)
            {
                this.timer = new Timer();
                this.timer.Interval = 10;
                // A WinForms timer raises Tick on the thread that runs the message loop, so mouse
                // events arrive on the UI thread.
                this.timer.Tick += new EventHandler(this.timer_Tick);
            }
            this.timer.Start();
        }
        /// <summary>
        /// 停止
        /// </summary>
        public override void Stop()
        {
            if (this.timer != null)
            {
                // The handler is detached and the timer disposed and cleared, which is why Start
                // must create a new one.
                this.timer.Tick -= new EventHandler(this.timer_Tick);
                this.timer.Stop();
                this.timer.Dispose();
                this.timer = null;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Events[ActivityHookImpl.EventMouseActivity] != null)
            {
                Win32APIMethod.POINTAPI pointApi = new Win32APIMethod.POINTAPI();
                Win32APIMethod.GetCursorPos(ref pointApi);
                if (!lastCursorPos.HasValue)
                {
                    this.lastCursorPos = pointApi;
                    this.OnMouseActivity(new MouseActivityEventArgs(MouseActivityType.MouseMove, MouseButtons.None, 0, pointApi.X, pointApi.Y, 0));
                }
                else
                {
                    // Only a change in X or Y raises an event, so a still cursor produces no
                    // events while ticks continue.
                    if (pointApi.X != this.lastCursorPos.Value.X || pointApi.Y != this.lastCursorPos.Value.Y)
                    {
                        this.OnMouseActivity(new MouseActivityEventArgs(MouseActivityType.MouseMove, MouseButtons.None, 0, pointApi.X, pointApi.Y, 0));
                        this.lastCursorPos = pointApi;
                    }
                }
            }
        }
        /// <summary>
        /// 析构函数
        /// </summary>
        ~TimerMouseHook()
        {
            this.Dispose();
        }
        /// <summary>
        /// 释放资源方法
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.Stop();
        }
    }
}
