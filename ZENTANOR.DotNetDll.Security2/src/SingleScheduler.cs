/*
 * Validates a feature on one machine by asking each authentication proxy registered for its
 * Features values and combining their answers according to the feature's operation type. Check1
 * does the work: it starts the base scheduler if needed, then applies And or Or over the proxies.
 * Check2 to Check6 always report success. One static lock serializes Check1 and Dispose across all
 * instances, and each instance builds its proxy list once, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 单机调度程序 
    /// </summary>
    public sealed class SingleScheduler : SchedulerImpl
    {
        /// <summary>
        /// Static, so checks and disposal of every SingleScheduler in the process run one at a
        /// time.
        /// </summary>
        private static readonly object SyncObjectImpl = new object();

        private List<IAuthenProxy> __Proxys;

        /// <summary>
        /// Shared by all instances; proxies are looked up in it by Features value.
        /// </summary>
        private static RegistedProxy registedProxy = new RegistedProxy();
        /// <summary>
        /// 初始化 SingleScheduler 的新实例
        /// </summary>
        /// <param name="mfeature"></param>
        public SingleScheduler(MultiFeature mfeature)
            : base(mfeature)
        {
        }

        /// <summary>
        /// 获取下级认证系统
        /// </summary>
        protected override IAuthenProxy[] Proxys
        {
            get
            {
                // Built once on first read and cached; later reads return a copy of the same list,
                // so changes to Feature after that point do not change the proxies.
                if (__Proxys == null)
                {
                    __Proxys = new List<IAuthenProxy>();
                    Features[] features = Feature;
                    if (features != null)
                    {
                        foreach (Features item in features)
                        {
                            IAuthenProxy proxy = registedProxy.GetRegisted(item);
                            // A Features value with no registered proxy gets one created on the
                            // spot through the registry, so the list has one entry per feature
                            // value.
                            if (proxy == null)
                            {
                                proxy = registedProxy.CreateBitanswerAuthenRegisted(item);
                            }
                            __Proxys.Add(proxy);
                        }
                    }
                }
                return __Proxys.ToArray();
            }
        }

        /// <summary>
        /// 验证服务器1
        /// </summary>
        /// <returns></returns>
        public override TResults Check1()
        {
            TResults result;
            try
            {
                lock (SyncObjectImpl)
                {
                    result = this.IsStarted;
                    // The loop always breaks after one pass, so Start is tried at most once per
                    // call.
                    while (result.Value != Results.Success)
                    {
                        SecurityLogger.WriterDelay("Will Call Start()");
                        result = this.Start();
                        break;
                    }

                    // If the scheduler still cannot start, the result is Error rather than Failed,
                    // so callers can tell a start problem from a denied check.
                    if (result.Value != Results.Success)
                    {
                        return TResults.CreateError(mfeature);
                    }

                    // Runs before any proxy is asked; any value it returns is not used.
                    BitAnswerAgent.GetAllConfigFeatures();

                    OperateTypes operateType = this.mfeature.OperateType;
                    switch (operateType)
                    {
                        // And: every proxy must validate. Example with three proxies where the
                        // second returns false: the third is never asked, and the result is
                        // Failed. An exception gives Error instead. With no proxies, the loop is
                        // skipped and the result is Success.
                        case OperateTypes.And:
                            {
                                foreach (IAuthenProxy bitAnswer in Proxys)
                                {
                                    try
                                    {
                                        if (!bitAnswer.Validate(this.mfeature.VersionInfo))
                                        {
                                            SecurityLogger.WriterDelay("Single-ALL-TestString - Failed");
                                            SecurityLogger.WriterDelay("Current SN " + bitAnswer.SN);
                                            return TResults.CreateFailed(mfeature);
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        SecurityLogger.WriterDelay("Single-All-TestString-Error - " + exc.Message);
                                        SecurityLogger.WriterDelay("Current SN " + bitAnswer.SN);
                                        return TResults.CreateError(mfeature);
                                    }
                                }
                                
                                return TResults.CreateSuccess(mfeature);
                            }
                        // Or: the first proxy that validates gives Success, while false answers
                        // and exceptions are logged and the next proxy is tried. If none
                        // validates, including when there are no proxies, the result is Failed.
                        case OperateTypes.Or:
                            {
                                foreach (IAuthenProxy bitAnswer in Proxys)
                                {
                                    try
                                    {
                                        if (bitAnswer.Validate(this.mfeature.VersionInfo))
                                        {
                                            return TResults.CreateSuccess(mfeature);
                                        }
                                        else
                                        {
                                            SecurityLogger.WriterDelay("Single-Any-TestString - Failed");
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        SecurityLogger.WriterDelay("Single-Any-TestString-Error - " + exc.Message);
                                        SecurityLogger.WriterDelay("Current SN " + bitAnswer.SN);
                                    }
                                }
                                
                                return TResults.CreateFailed(mfeature);
                            }
                        // Any other operation type is reported as Error.
                        default:
                            {
                                return TResults.CreateError(mfeature);
                            }
                    }
                } //锁SyncObjectImpl
            }
            catch (Exception exc)
            {
                // Exceptions outside the per-proxy handlers, such as those from Start or from
                // building Proxys, end up here and give Error.
                SecurityLogger.WriterDelay("Check1() false：" + exc.ToString());
                result = TResults.CreateError(mfeature);
            }

            return result;
        }


        /// <summary>
        /// 验证服务器2
        /// </summary>
        /// <returns></returns>
        public override TResults Check2()
        {
            // Check2 through Check6 do no checking and always succeed.
            return TResults.Success;
        }



        /// <summary>
        /// 验证服务器3
        /// </summary>
        /// <returns></returns>
        public override TResults Check3()
        {
            return TResults.Success;
        }



        /// <summary>
        /// 验证服务器4
        /// </summary>
        /// <returns></returns>
        public override TResults Check4()
        {
            return TResults.Success;
        }



        /// <summary>
        /// 验证服务器5
        /// </summary>
        /// <returns></returns>
        public override TResults Check5()
        {
            return TResults.Success;
        }



        /// <summary>
        /// 验证服务器6
        /// </summary>
        /// <returns></returns>
        public override TResults Check6()
        {
            return TResults.Success;
        }



        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Dispose()
        {
            lock (SyncObjectImpl)
            {
                // Taking the shared lock makes Dispose wait for any Check1 that is running.
                base.Dispose();
            }
            GC.SuppressFinalize(this);
        }
    }
}
