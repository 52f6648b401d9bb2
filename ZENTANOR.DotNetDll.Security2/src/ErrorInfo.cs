/*
 * Keeps a process-wide queue of extra message text, plus one ErrorControler per MultiFeature that
 * owns an ErrorStatus and a list of ErrorHandler objects built from DisplayPolicy values.
 * Construction registers handlers for the RightAway, Delay and Random policies, all wired to one
 * callback. RaiseError then runs either every handler not yet disposed or one picked at random,
 * while Validate and ResetStatus forward to the ErrorStatus. After Dispose the instance answers
 * false or TResults.Failed. DisplayPolicy is a closed set of five predefined instances.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 错误控制程序
    /// </summary>
    public sealed class ErrorControler : IDisposable
    {
        /// <summary>
        /// Created lazily by Messages on first access and shared by every ErrorControler;
        /// GetMessages empties it.
        /// </summary>
        private static Queue<string> __Messages = null;
        internal static Queue<string> Messages { get { return __Messages == null ? __Messages = new Queue<string>() : __Messages; } }
        #region 获取其它消息
        /// <summary>
        /// 获取其它消息
        /// </summary>
        /// <returns></returns>
        public static string GetMessages()
        {
            // Returns string.Empty without the prefix when nothing is queued.
            if (Messages.Count <= 0)
                return string.Empty;
            StringBuilder builder = new StringBuilder();
            // Dequeues until the queue is empty, so each message is returned once; an immediate
            // second call returns string.Empty.
            while (Messages.Count > 0)
            {
                string msg = Messages.Dequeue();
                builder.AppendLine(msg);
            }
            return "其它详细信息：" + builder.ToString();
        }

        public static bool ExistsExpirationMessage
        {
            get
            {
                // Reading this property drains the queue through GetMessages, so the messages are
                // no longer available afterwards.
                string messages = GetMessages();
                return messages.IndexOf(SchedulerConfigration.ExpirationErrorMessage) > -1;
            }
        }
        #endregion
        private MultiFeature mfeature;
        private ErrorStatus errorStatus;
        private List<ErrorHandler> errorHandlers;

        /// <summary>
        /// The result of Initialize is ignored. If registration fails, fewer handlers are
        /// registered, and RaiseError returns false when none are.
        /// </summary>
        internal ErrorControler(MultiFeature mfeature)
        {
            this.mfeature = mfeature;
            this.errorStatus = new ErrorStatus(mfeature);
            this.errorHandlers = new List<ErrorHandler>();
            Initialize();
        }
        private bool Initialize()
        {
            try
            {
                //runing action
                ErrorProcessHandler handler = new ErrorProcessHandler(ErrorProcessHandlerRuning);

                //所有显示策略
                DisplayPolicy[] allPolicys = 
                {
                    DisplayPolicy.RightAway,
                    DisplayPolicy.Delay,
                    DisplayPolicy.Random,
                };
                //创建所有的错误处理程序
                foreach (var policy in allPolicys)
                    RegistHandler(new ErrorHandler(errorStatus, policy, handler));
                return true;
            }
            catch
            {
                // Any exception during registration is swallowed and reported only through this
                // false.
                return false;
            }
        }
        /// <summary>
        /// Every handler registered by Initialize uses this callback, which returns false for any
        /// feature and policy.
        /// </summary>
        private bool ErrorProcessHandlerRuning(MultiFeature mfeature, DisplayPolicy policy)
        {
            return false;
        }
        /// <summary>
        /// 注册错误处理程序
        /// </summary>
        /// <param name="handler"></param>
        /// <returns></returns>
        private bool RegistHandler(ErrorHandler handler)
        {
            // Rejects a handler lacking a callback or policy, and refuses all registration once
            // Dispose has set errorHandlers to null.
            if (handler == null) return false;
            if (handler.ErrorProcess == null) return false;
            if (handler.Policy == null) return false;
            if (errorHandlers == null) return false;
            errorHandlers.Add(handler);
            return true;
        }
        /// <summary>
        /// 产生错误
        /// </summary>
        /// <returns></returns>
        public bool RaiseError()
        {
            return this.RaiseError(false);
        }
        /// <summary>
        /// 产生错误
        /// </summary>
        /// <param name="callAllHandler">是否执行所有错误处理程序，如果为true则执行所有错误处理程序(忽略显示策略)</param>
        /// <returns>如果错误处理程序正确运行则返回true, 否则返回false</returns>
        public bool RaiseError(bool callAllHandler)
        {
            // After Dispose both fields are null, so this returns false instead of throwing.
            if (errorStatus == null) return false;
            if (errorHandlers == null) return false;
            if (errorHandlers.Count <= 0) return false;
            //所有可用的错误输出处理程序全部运行

            #region 必须全部运行... ignore
            while (callAllHandler)
            {
                // The loop body returns on its first pass, so this while acts as an if. It
                // executes every handler not yet Disposed, ignores their results, and returns true
                // when at least one ran.
                bool ret = false;
                foreach (var handler in this.errorHandlers)
                    if (!handler.Disposed)
                    {
                        ret = true;
                        handler.Execute();
                    }
                if (ret) return ret;
                return false;
            }
            #region 随机运行的代码
            ErrorHandler randomHandlerer = null;
            // Selection indexes this copy, so it works on a fixed array.
            var handlers = errorHandlers.ToArray();
            var maxIndex = handlers.Length;
            // Makes at most handlers.Length attempts. Each attempt picks one index and stops if
            // that handler is not Disposed; if every attempt lands on a disposed handler, the
            // method returns false.
            while (maxIndex > 0 && randomHandlerer == null)
            {
                maxIndex--;
                // Each attempt seeds a new Random from a fresh Guid's hash, so attempts in quick
                // succession do not share a time-based seed.
                Random random = new Random(Guid.NewGuid().GetHashCode());
                int index = random.Next(0, handlers.Length - 1);
                while (!handlers[index].Disposed)
                {
                    randomHandlerer = handlers[index];
                    break;
                }
            }
            #endregion
            while (randomHandlerer == null) return false;
            // Returns whatever the chosen handler's Execute reports.
            return randomHandlerer.Execute();
            #endregion
        }
        /// <summary>
        /// 验证错误处理状态
        /// </summary>
        /// <returns></returns>
        public TResults Validate()
        {
            // After Dispose there is no status to ask, so the shared TResults.Failed is returned.
            if (errorStatus != null)
                return errorStatus.Validate();
            return TResults.Failed;
        }
        /// <summary>
        /// 重置错误状态
        /// </summary>
        public bool ResetStatus()
        {
            if (this.errorStatus != null)
            {
                this.errorStatus.ResetStatus();
                return true;
            }
            return false;
        }


        /// <summary>
        /// A second call finds both fields null and does nothing. Afterwards RaiseError and
        /// ResetStatus return false.
        /// </summary>
        public void Dispose()
        {
            if (errorHandlers != null)
            {
                foreach (var handler in errorHandlers) handler.Dispose();
                errorHandlers.Clear();
                errorHandlers = null;
            }
            if (this.errorStatus != null)
            {
                errorStatus.Dispose();
                errorStatus = null;
            }
        }

    }
    /// <summary>
    /// 错误输出策略(当错误发生时，何时将错误信息输出。)
    /// 一般为在闪退或临时使用前。
    /// 不同的策略将会缩短或延长数据错误发生到错误出现之间的时间。
    /// 至于采用哪种策略进行错误输出，则由验证失败的时机决定，采用何种策略验证失败，将影响到错误输出的时机，然而将输出什么样的错误信息则由具体操作或验证方法过决定。
    /// </summary>
    [Serializable()]
    public sealed class DisplayPolicy
    {
        private PolicyOptions m_PolicyOption;
        private ShowOptions m_ShowOption;
        /// <summary>
        /// Private, so the five static fields below are the only instances this code creates. All
        /// five share the same ShowOptions and differ only in PolicyOptions; Counter and Thread are
        /// not registered by ErrorControler.
        /// </summary>
        private DisplayPolicy(PolicyOptions policyOption, ShowOptions showOption)
        {
            this.m_PolicyOption = policyOption;
            this.m_ShowOption = showOption;
        }

        /// <summary>
        /// 输出时机策略
        /// </summary>
        public PolicyOptions PolicyOption { get { return this.m_PolicyOption; } }

        /// <summary>
        /// 显示数据策略
        /// </summary>
        public ShowOptions ShowOption { get { return m_ShowOption; } }

        /// <summary>
        /// 即时输出错误信息
        /// </summary>
        public static readonly DisplayPolicy RightAway = new DisplayPolicy(PolicyOptions.RightAway, ShowOptions.Message | ShowOptions.ErrorData | ShowOptions.LockData);
        /// <summary>
        /// 延迟输出错误信息
        /// </summary>
        public static readonly DisplayPolicy Delay = new DisplayPolicy(PolicyOptions.Delay, ShowOptions.Message | ShowOptions.ErrorData | ShowOptions.LockData);
        /// <summary>
        /// 计数后输出错误信息
        /// </summary>
        public static readonly DisplayPolicy Counter = new DisplayPolicy(PolicyOptions.Counter, ShowOptions.Message | ShowOptions.ErrorData | ShowOptions.LockData);
        /// <summary>
        /// 随机点输出错误信息
        /// </summary>
        public static readonly DisplayPolicy Random = new DisplayPolicy(PolicyOptions.Random, ShowOptions.Message | ShowOptions.ErrorData | ShowOptions.LockData);
        /// <summary>
        /// 线程输出错误信息
        /// </summary>
        public static readonly DisplayPolicy Thread = new DisplayPolicy(PolicyOptions.Thread, ShowOptions.Message | ShowOptions.ErrorData | ShowOptions.LockData);
    }

}
