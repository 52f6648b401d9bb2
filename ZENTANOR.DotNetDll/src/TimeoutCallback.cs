/*
 * Runs a handler once after a delay, passing it the stored argument array. The constructor starts
 * a timer. On the first tick the handler runs with any exception swallowed, then the object marks
 * itself disposable and stops and releases the timer. StopTimer acts only once Disposable is true,
 * so Dispose cancels nothing before the tick, while DisposeCoerce sets the flag and cancels a
 * pending call. The base class uses a WinForms Timer, whose ticks arrive through the creating
 * thread's message loop. ThreadTimeoutCallback overrides start, stop and the flag to use a
 * thread-pool System.Threading.Timer, serialised by a lock.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ZENTANOR.DotNetDll.Component;

namespace ZENTANOR.DotNetDll
{
    public class TimeoutCallback : IAllowDisposable
    {
        protected TimeoutCallbackHandler handler;
        protected int timeout;
        protected object[] values;

        /// <summary>
        /// Gate for StopTimer. It becomes true after the handler has run or after DisposeCoerce.
        /// </summary>
        bool disposeable = false;
        private System.Windows.Forms.Timer timer;

        public TimeoutCallback(TimeoutCallbackHandler handler, int timeout, object[] values)
        {
            this.handler = handler;
            this.timeout = timeout;
            this.values = values;

            this.disposeable = false;
            // This is a virtual call from the constructor, so a subclass's StartTimer runs before
            // the subclass constructor body. Field initialisers run before the base constructor,
            // so the subclass lock object already exists.
            this.StartTimer();
        }

        public object Tag { get; set; }

        protected virtual bool StartTimer()
        {
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
                // Timer.Interval must be positive, so a timeout of 0 or less becomes 1 ms.
                timer.Interval = Math.Max(1, timeout); ;
                timer.Tick += new System.EventHandler(timer_Tick);
                timer.Start();
                return true;
            }
            // A second call while a timer exists creates nothing and returns false.
            return false;
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            if (timer != null)
            {
                // Handler exceptions are swallowed so the flag and the timer cleanup below still
                // run.
                try
                {
                    if (handler != null)
                    {
                        handler(this.values);
                    }
                }
                catch
                { }
            }

            // Must be set before StopTimer, which does nothing while Disposable is false.
            disposeable = true;
            this.StopTimer();
        }

        public virtual bool Disposable
        {
            get
            {
                return disposeable;
            }
        }

        /// <summary>
        /// Before the tick, Disposable is still false, so this leaves the timer running and the
        /// handler still fires. DisposeCoerce cancels a pending call.
        /// </summary>
        public virtual void Dispose()
        {
            this.StopTimer();
        }

        public virtual void DisposeCoerce()
        {
            this.disposeable = true;
            this.StopTimer();
        }

        protected virtual bool StopTimer()
        {
            if (timer != null && Disposable)
            {
                try
                {
                    timer.Stop();
                    timer.Dispose();
                }
                catch
                { }

                // Clearing the field makes a late tick skip the handler and lets StartTimer create
                // a new timer.
                timer = null;
                return true;
            }
            return false;
        }
    }


    /// <summary>
    /// 使用线程计时
    /// </summary>
    public class ThreadTimeoutCallback : TimeoutCallback
    {
        /// <summary>
        /// This class's own timer and flag. The base class's private ones are never started or read
        /// for this class, because StartTimer, StopTimer, Disposable and DisposeCoerce are all
        /// overridden.
        /// </summary>
        System.Threading.Timer timer;
        bool disposeable = false;
        object ThisSysnObject = new object();

        public ThreadTimeoutCallback(TimeoutCallbackHandler handler, int timeout, object[] values)
            : base(handler, timeout, values)
        { }

        public override bool Disposable
        {
            get
            {
                return disposeable;
            }
        }

        protected override bool StartTimer()
        {
            lock (ThisSysnObject)
            {
                if (timer == null)
                {
                    // The due time is clamped to at least 1 ms. The first callback disposes the
                    // timer, so normally only the due time matters, not the 1,200,000 ms (20
                    // minute) period.
                    timer = new System.Threading.Timer(TimerCallbackHandler, null, Math.Max(1, timeout), 1200000);
                    return true;
                }
                return false;
            }
        }

        private void TimerCallbackHandler(object state)
        {
            // The handler runs inside the lock, so a DisposeCoerce from another thread waits until
            // it returns, and a DisposeCoerce that won the lock first leaves timer null so the
            // handler is skipped.
            lock (ThisSysnObject)
            {
                if (timer != null)
                {
                    try
                    {
                        if (handler != null)
                        {
                            handler(this.values);
                        }
                    }
                    catch
                    { }
                }

                disposeable = true;
                this.StopTimer();
            }
        }

        public override void DisposeCoerce()
        {
            lock (ThisSysnObject)
            {
                this.disposeable = true;
                this.StopTimer();
            }
        }

        /// <summary>
        /// The callback and DisposeCoerce call this under the lock. The inherited Dispose calls it
        /// without the lock.
        /// </summary>
        protected override bool StopTimer()
        {
            if (timer != null && Disposable)
            {
                try
                {
                    // A callback already queued may still run after this. It then finds timer null
                    // and skips the handler.
                    timer.Dispose();
                }
                catch
                { }

                timer = null;
                return true;
            }
            return false;
        }
    }
}
