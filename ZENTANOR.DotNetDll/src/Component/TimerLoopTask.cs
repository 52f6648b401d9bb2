/*
 * Calls a callback over and over through a System.Threading.Timer: Start creates the timer only
 * when none exists, Stop disposes it and nulls the field so a later Start can make a new one, and
 * Dispose just calls Stop.
 */
using System;
using System.Threading;

namespace ZENTANOR.DotNetDll.Component
{
    #region LoopTaskCallback委托定义
    /// <summary>
    /// 定时转移回调
    /// </summary>
    /// <param name="sender">定时转移回调原型</param>
    /// <param name="args">参数</param>
    public delegate void LoopTaskCallback(TimerLoopTask sender, Object args);
    #endregion

    /// <summary>
    /// 定时循环任务：启动后每隔指定的毫秒数在线程池线程上调用一次回调，直到停止
    /// </summary>
    public class TimerLoopTask : IDisposable
    {
        private readonly LoopTaskCallback callback;
        private readonly Object args;
        private readonly int interval;
        private Timer timer;

        public TimerLoopTask(LoopTaskCallback callback, Object args, int interval)
        {
            this.callback = callback;
            this.args = args;
            this.interval = interval;
        }

        public void Start()
        {
            if (this.timer == null)
            {
                // The interval is both the due time and the period, so 500 fires first after 0.5 s
                // and then every 0.5 s; the callback runs on thread-pool threads.
                this.timer = new Timer(state => this.callback(this, this.args), null, this.interval, this.interval);
            }
        }

        public void Stop()
        {
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        public void Dispose()
        {
            this.Stop();
        }
    }
}
