using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace ZENTANOR.DotNetDll.Logger
{
    /// <summary>
    /// 系统日志：把带时间的消息逐行追加到日志文件。
    /// 可同步写(Write)、在线程池中写(WriterAsyn)或延迟后成批写(WriterDelay)；
    /// 派生类重写 LogFileName 指定自己的文件，Default 写到本程序集旁的 SystemLog.txt。
    /// </summary>
    public class SystemLogger
    {
        /// <summary>
        /// 延迟写日志的等待时间(毫秒)
        /// </summary>
        protected const int DelayMilliseconds = 1000;

        private static readonly object SyncObject = new object();
        private static SystemLogger __Default;

        private readonly Queue<string> delayMessages = new Queue<string>();
        private Timer delayTimer;

        /// <summary>
        /// 默认日志
        /// </summary>
        public static SystemLogger Default
        {
            get
            {
                lock (SyncObject)
                {
                    if (__Default == null)
                    {
                        __Default = new SystemLogger();
                    }
                    return __Default;
                }
            }
        }

        /// <summary>
        /// 日志文件
        /// </summary>
        public virtual string LogFileName
        {
            get
            {
                string path = Path.GetDirectoryName(typeof(SystemLogger).Assembly.Location);
                return Path.Combine(path, "SystemLog.txt");
            }
        }

        /// <summary>
        /// 上一次写日志失败的错误
        /// </summary>
        public Exception LastError { get; private set; }

        /// <summary>
        /// 写日志到 LogFileName
        /// </summary>
        public bool Write(string message)
        {
            return this.Write(this.LogFileName, message);
        }

        /// <summary>
        /// 写日志到指定文件；失败时返回 false，错误记在 LastError
        /// </summary>
        public bool Write(string fileName, string message)
        {
            return this.WriteLines(fileName, new string[] { FormatLine(message) });
        }

        /// <summary>
        /// 异步输出信息
        /// </summary>
        public void WriterAsyn(string message)
        {
            string line = FormatLine(message);
            ThreadPool.QueueUserWorkItem(state => this.WriteLines(this.LogFileName, new string[] { line }));
        }

        /// <summary>
        /// 延迟写日志：消息先入队，DelayMilliseconds 后与其间的其它消息一起写出
        /// </summary>
        public void WriterDelay(string message)
        {
            lock (this.delayMessages)
            {
                this.delayMessages.Enqueue(FormatLine(message));
                if (this.delayTimer == null)
                {
                    this.delayTimer = new Timer(this.FlushDelay, null, DelayMilliseconds, Timeout.Infinite);
                }
            }
        }

        private void FlushDelay(object state)
        {
            string[] lines;
            lock (this.delayMessages)
            {
                lines = this.delayMessages.ToArray();
                this.delayMessages.Clear();
                this.delayTimer.Dispose();
                this.delayTimer = null;
            }
            this.WriteLines(this.LogFileName, lines);
        }

        private bool WriteLines(string fileName, string[] lines)
        {
            try
            {
                lock (SyncObject)
                {
                    File.AppendAllLines(fileName, lines, Encoding.UTF8);
                }
                return true;
            }
            catch (Exception ex)
            {
                this.LastError = ex;
                return false;
            }
        }

        private static string FormatLine(string message)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + message;
        }
    }
}
