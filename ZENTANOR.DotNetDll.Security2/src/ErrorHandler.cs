/*
 * Decides whether and when to mark an ErrorStatus as raised, after an error-processing delegate
 * has had its say. Execute first checks its three constructor inputs, then passes the status's
 * feature and the policy to ErrorProcess. Only when that call returns false does the policy's
 * option choose how Raise happens: at once, after a random delay on a timer, after a random number
 * of further Execute calls, or through an asynchronous delegate call. The two timers and the
 * counter fields are shared between Execute and the timer callbacks, which run on thread-pool
 * threads, so each group is guarded by its own lock object.
 */
using System;
using System.Threading;
using ZENTANOR.DotNetDll.Security2;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 错误状态处理程序。
    /// </summary>
    public sealed class ErrorHandler : IDisposable
    {
        /// <summary>
        /// Set by Execute under the Delay option and cleared by DelayTimer_Tick; null means no
        /// delayed raise is pending. It is read and written only under delayTimerSyncObject.
        /// </summary>
        private Timer delayTimer;
        private Timer counterTimer;
        /// <summary>
        /// Number of Execute calls counted since the counter timer started; CounterTimer_Tick
        /// raises once it reaches curCount. Both fields are read and written only under
        /// counterTimerSyncObject.
        /// </summary>
        private int curValue;
        private int curCount;

        private readonly object delayTimerSyncObject = new object();
        private readonly object counterTimerSyncObject = new object();

        /// <summary>
        /// 初始化ErrorHandle的新实例。
        /// </summary>
        /// <param name="errorState">错误状态</param>
        /// <param name="policy">处理策略</param>
        /// <param name="errorProcess">用于处理状态提交的委托</param>
        public ErrorHandler(ErrorStatus errorState, DisplayPolicy policy, ErrorProcessHandler errorProcess)
        {
            this.ErrorStatus = errorState;
            // Name is set only to an empty string, here and in Dispose.
            this.Name = string.Empty;
            this.Policy = policy;
            this.ErrorProcess = errorProcess;
            // Throws ArgumentNullException at construction if any of the three arguments is null,
            // so a built instance starts with all three set.
            this.Asset();
        }

        /// <summary>
        /// 获取错误状态对象
        /// </summary>
        private ErrorStatus ErrorStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 获取呈现状态者的名称
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取或设置 状态提交处理策略
        /// </summary>
        public DisplayPolicy Policy
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取状态提交器
        /// </summary>
        public ErrorProcessHandler ErrorProcess
        {
            get;
            private set;
        }

        /// <summary>
        /// 开始错误检查
        /// </summary>
        public bool Execute()
        {
            try
            {
                this.Asset();
                // A true result from the supplied delegate means the error has been dealt with,
                // and no state is raised.
                if (ErrorProcess(this.ErrorStatus.Mfeature, Policy))
                {
                    return true;
                }
                // All six entries call ErrorStatus.Raise and return true, so whichever one a
                // random index picks, the effect is the same.
                SetStateHandler[] delegateArray = new SetStateHandler[]
                {
                    new SetStateHandler(this.SetState1), new SetStateHandler(this.SetState2),
                    new SetStateHandler(this.SetState3), new SetStateHandler(this.SetState4),
                    new SetStateHandler(this.SetState5), new SetStateHandler(this.SetState6)
                };

                
                // Each of these while loops returns on its first pass, so it acts as an if; when
                // no option matches, control falls through to the final return true.
                while (Policy.PolicyOption == PolicyOptions.RightAway)
                {
                    Guid _a = Guid.NewGuid();
                    // Seeding from a fresh Guid's hash gives each Random a different seed, even
                    // when several are created within the same clock tick.
                    Random random = new Random(_a.GetHashCode());

                    int index1 = random.Next(0, delegateArray.Length - 1);
                    return delegateArray[index1].Invoke();
                }


                while (Policy.PolicyOption == PolicyOptions.Delay)
                {
                    lock (delayTimerSyncObject)
                    {
                        // A pending delayed raise is not restarted: repeated Execute calls while
                        // the timer exists just return true.
                        if (delayTimer == null)
                        {
                            Guid _a = Guid.NewGuid();
                            Random random = new Random(_a.GetHashCode());

                            // Random.Next excludes its upper bound, so the delay is 2 to 29
                            // seconds. The 6000 ms period matters only if the tick has not yet
                            // disposed the timer.
                            int seconds = random.Next(2, 30);
                            delayTimer = new Timer(new TimerCallback(this.DelayTimer_Tick), null, seconds * 1000, 6000);
                        }
                    }
                    return true;
                }  


                while (Policy.PolicyOption == PolicyOptions.Counter)
                {
                    lock (counterTimerSyncObject)
                    {
                        if (counterTimer == null)
                        {
                            Guid _a = Guid.NewGuid();
                            Random random = new Random(_a.GetHashCode());

                            curValue = 0;
                            // The threshold is 2 to 7. Example: with curCount 3, the first call
                            // starts the timer at curValue 0 and three more calls bring it to 3.
                            // The next tick, which fires 1 s after start and then every 6 s,
                            // raises the status and drops the timer.
                            curCount = random.Next(2, 8);
                            counterTimer = new Timer(new System.Threading.TimerCallback(this.CounterTimer_Tick), null, 1000, 6000);
                        }
                        else
                        {
                            // Each Execute call after the first under the Counter option moves the
                            // count one step toward the threshold.
                            curValue++;
                        }
                    }
                    return true;
                }
              

                while (Policy.PolicyOption == PolicyOptions.Random)
                {
                    // Random option: fills a table of 100 drawn values and raises only if the
                    // entry at a randomly drawn index equals 1.
                    int[] binaryChoice = new int[100];

                    for (int i = 0; i < binaryChoice.Length; i++)
                    {
                        Guid _a = Guid.NewGuid();
                        Random random = new Random(_a.GetHashCode());
                        int index = random.Next(0, 1);

                        binaryChoice[i] = index;
                    }

                    Guid _a1 = Guid.NewGuid();
                    Random random1 = new Random(_a1.GetHashCode());

                    int index1 = random1.Next(0, binaryChoice.Length - 1);

                    // Returns on its first pass, so at most one state method runs here.
                    while (binaryChoice[index1] == 1)
                    {
                        Guid _a = Guid.NewGuid();
                        random1 = new Random(_a.GetHashCode());

                        index1 = random1.Next(0, delegateArray.Length - 1);

                        return delegateArray[index1].Invoke();
                    }
                  

                    return true;
                }



                while (Policy.PolicyOption == PolicyOptions.Thread)
                {
                    Random random = new Random(Guid.NewGuid().GetHashCode());

                    int index = random.Next(0, delegateArray.Length - 1);
                    // Runs the chosen method asynchronously on a delegate worker, then spins and
                    // yields with Sleep(0) until the call completes.
                    IAsyncResult result = delegateArray[index].BeginInvoke(null, null);
                    while (result.IsCompleted == false)
                    {
                        Thread.Sleep(0);
                        if (result.IsCompleted == true)
                        {
                            return delegateArray[index].EndInvoke(result);
                        }
                    }
                     
                    // Reached when the call completes before the loop condition is first checked;
                    // every state method returns true, so this matches what EndInvoke would give.
                    return true;
                }
            }
            catch
            {
                // Any exception becomes false, including the ArgumentNullException that Asset
                // throws after Dispose has cleared the fields.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 错误计数器事件委托
        /// </summary>
        /// <param name="state"></param>
        private void CounterTimer_Tick(object state)
        {
            // Runs on a thread-pool thread every 6 s; below the threshold it does nothing, and the
            // timer keeps ticking.
            lock (counterTimerSyncObject)
            {
                if (curValue >= curCount)
                {
                    try
                    {
                        SetStateHandler[] delegateArray = new SetStateHandler[]
                        {
                            new SetStateHandler(this.SetState1), new SetStateHandler(this.SetState2),
                            new SetStateHandler(this.SetState3), new SetStateHandler(this.SetState4),
                            new SetStateHandler(this.SetState5), new SetStateHandler(this.SetState6)
                        };

                        Random random = new Random(Guid.NewGuid().GetHashCode());
                        int index = random.Next(0, delegateArray.Length - 1);
                        delegateArray[index].Invoke();
                    }
                    finally
                    {
                        // Disposing and clearing in finally lets a new cycle start on the next
                        // Counter Execute, even if the raise threw.
                        counterTimer.Dispose();
                        counterTimer = null;
                    }
                }
            }
        }

        /// <summary>
        /// 延迟器事件委托
        /// </summary>
        /// <param name="state"></param>
        private void DelayTimer_Tick(object state)
        {
            // Fires once per scheduled delay. The finally block disposes the timer, so the 6 s
            // period does not repeat the raise and the next Delay Execute schedules a fresh timer.
            lock (delayTimerSyncObject)
            {
                try
                {
                    SetStateHandler[] delegateArray = new SetStateHandler[]
                    {
                        new SetStateHandler(this.SetState1), new SetStateHandler(this.SetState2),
                        new SetStateHandler(this.SetState3), new SetStateHandler(this.SetState4),
                        new SetStateHandler(this.SetState5), new SetStateHandler(this.SetState6)
                    };

                    Random random = new Random(Guid.NewGuid().GetHashCode());

                    int index = random.Next(0, delegateArray.Length - 1);
                    delegateArray[index].Invoke();
                }
                finally
                {
                    if (delayTimer != null)
                    {
                        delayTimer.Dispose();
                        delayTimer = null;
                    }
                }
            }
        }

        #region SetState

        private bool SetState1()
        {
            this.ErrorStatus.Raise();
            return true;
        }

        private bool SetState2()
        {
            this.ErrorStatus.Raise();
            return true;
        }

        private bool SetState3()
        {
            this.ErrorStatus.Raise();
            return true;
        }

        private bool SetState4()
        {
            this.ErrorStatus.Raise();
            return true;
        }

        private bool SetState5()
        {
            this.ErrorStatus.Raise();
            return true;
        }

        private bool SetState6()
        {
            this.ErrorStatus.Raise();
            return true;
        }

        #endregion
        
        /// <summary>
        /// Checks the three values the other methods rely on; it is called from the constructor and
        /// at the start of every Execute.
        /// </summary>
        private void Asset()
        {
            if (this.ErrorStatus == null)
            {
                throw new ArgumentNullException("ErrorState");
            }
            if (Policy == null)
            {
                throw new ArgumentNullException("Policy");
            }

            if (ErrorProcess == null)
            {
                throw new ArgumentNullException("ErrorProcess");
            }
        }

        #region IDisposable Members

        /// <summary>
        /// 获取当前对象是否已被释放，如果这个属性返回True请避免对这个对象的任何操作。
        /// </summary>
        public bool Disposed
        {
            get { return this.__Disposed; }
        }

        private bool __Disposed = false;

        /// <summary>
        /// 释放当前对象占用的资源。
        /// </summary>
        public void Dispose()
        {
            // After these fields are cleared, Execute returns false, because Asset throws on them
            // and the catch in Execute turns that into false.
            this.ErrorStatus = null;
            this.Name = string.Empty;
            this.Policy = null;
            this.ErrorProcess = null;
            __Disposed = true;
        }
        
        /// <summary>
        /// Parameterless, bool-returning signature shared by SetState1 to SetState6, so they can be
        /// held in one array and invoked by index.
        /// </summary>
        private delegate bool SetStateHandler();

        #endregion
    }
}
