/*
 * Drives authentication proxies for a MultiFeature through login, periodic checking and logout.
 * SchedulerImpl holds the shared logic: Start, Stop and IsStarted iterate the proxies a subclass
 * supplies, and CheckAll runs six checks in shuffled order. On the first non-success, CheckAll
 * raises a delayed error for the feature; a success that carries a feature resets that feature's
 * error state. MultiScheduler supplies one proxy per feature and, on Start, launches six
 * background threads that repeatedly run CheckAll instead of logging in. Its Check6 logs out, logs
 * back in, then proves each proxy through a Matrix ring walk and combines the results by the
 * feature's And or Or rule.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using ZENTANOR.DotNetDll.Component;

namespace ZENTANOR.DotNetDll.Security2
{
    public abstract class SchedulerImpl :
        IScheduler, IDisposable
    {
        /// <summary>
        /// Set by Dispose. Once it is true, IsStarted, Start and Stop return Error without touching
        /// the proxies.
        /// </summary>
        protected Boolean disposed;
        protected MultiFeature mfeature;
        /// <summary>
        /// Read afresh on every use. A null or empty array makes IsStarted, Start and Stop return
        /// Error.
        /// </summary>
        protected abstract IAuthenProxy[] Proxys
        {
            get;
        }

        public SchedulerImpl(MultiFeature mfeature)
        {
            this.disposed = false;
            this.mfeature = mfeature;
        }

        #region IScheduler 成员

        public virtual Features[] Feature
        {
            get { return this.mfeature.Feature; }
        }

        /// <summary>
        /// Succeeds only when every proxy is logged in and valid. The first proxy that is not
        /// yields Failed, and a null proxy or any thrown exception yields Error.
        /// </summary>
        public virtual TResults IsStarted
        {
            get
            {
                if (this.disposed) { return TResults.Error; }
                if (this.Proxys == null || this.Proxys.Length == 0) { return TResults.Error; }
                foreach (IAuthenProxy item in this.Proxys)
                {
                    try
                    {
                        this.Assert(item);
                        if (!item.IsLogined() || !item.IsValid())
                        {
                            SecurityLogger.WriterDelay("IsStarted Failed");
                            return TResults.CreateFailed(this.mfeature);
                        }
                    }
                    catch
                    {
                        return TResults.CreateError(this.mfeature);
                    }
                }
                return TResults.Success;
            }
        }

        public virtual TResults Prepare() 
        { 
            return TResults.Success; 
        }

        public virtual TResults Reset() 
        { 
            return TResults.Success; 
        }

        /// <summary>
        /// Logs in the proxies in order and returns at the first failed login. Proxies already
        /// logged in before that point stay logged in.
        /// </summary>
        public virtual TResults Start()
        {
            if (this.disposed) { return TResults.Error; }
            if (this.Proxys == null || this.Proxys.Length == 0) { return TResults.Error; }

            foreach (IAuthenProxy item in this.Proxys)
            {
                try
                {
                    this.Assert(item);
                    Boolean result;
                    result = item.Login();
                    if (!result)
                    {
                        return TResults.CreateFailed(mfeature);
                    }
                }
                catch
                {
                    return TResults.CreateError(this.mfeature);
                }
            }
            return TResults.Success;
        }

        public virtual TResults Stop()
        {
            if (this.disposed) { return TResults.Error; }
            if (this.Proxys == null || this.Proxys.Length == 0) { return TResults.Error; }

            foreach (IAuthenProxy item in this.Proxys)
            {
                try
                {
                    this.Assert(item);
                    if (!item.IsLogined()) { return TResults.Success; }
                    Boolean result;
                    result = item.Logout();
                    if (!result)
                    {
                        return TResults.CreateFailed(mfeature);
                    }
                }
                catch
                {
                    return TResults.CreateError(this.mfeature);
                }
            }
            return TResults.Success;
        }

        /// <summary>
        /// Any exception, including one from the controller's Initialize or its final CheckAll,
        /// becomes a plain Error result that is not tied to the feature.
        /// </summary>
        public virtual TResults CheckAll()
        {
            try
            {
                SecurityController.Default.Initialize();

                CheckHandler[] checks = new CheckHandler[]
                {
                    new CheckHandler(this.Check1),
                    new CheckHandler(this.Check2),
                    new CheckHandler(this.Check3),
                    new CheckHandler(this.Check4),
                    new CheckHandler(this.Check5),
                    new CheckHandler(this.Check6)
                };

                // Swaps each slot i with a randomly chosen slot j, re-rolling until j differs from
                // i, so the check order varies from run to run.
                for (Int32 i = 0; i < checks.Length; i++)
                {
                    Int32 j = i;
                    while (j == i)
                    {
                        Random r = new Random(Guid.NewGuid().GetHashCode() + i);
                        j = r.Next(0, checks.Length - 1);
                    }
                    CheckHandler temp = checks[j];
                    checks[j] = checks[i];
                    checks[i] = temp;
                }


                // Stops at the first non-success: that result's feature gets a delayed error and
                // the result is returned. Later checks and the controller's CheckAll are then
                // skipped.
                foreach (CheckHandler check in checks)
                {
                    TResults r = check();

                    if (r.Value != Results.Success)
                    {
                        //触发异常
                        this.RaiseError(r.MFeature);
                        return r;
                    }
                    else if (r.Value == Results.Success &&
                        r.MFeature != null)
                    {
                        //添加重置状态
                        this.ResetError(r.MFeature);
                    }
                }
                SecurityController.Default.CheckAll();
                return TResults.Success;
            }
            catch
            {
                return TResults.Error;
            }
        }

        /// <summary>
        /// Checks 1 to 5 here, and Check6 unless overridden, swallow any controller exception and
        /// always report plain Success, so they never stop CheckAll on their own.
        /// </summary>
        public virtual TResults Check1() 
        { 
            try { SecurityController.Default.Check1(); } catch { }
            return TResults.Success; 
        }

        public virtual TResults Check2()
        {
            try { SecurityController.Default.Check2(); } catch { }
            return TResults.Success;
        }

        public virtual TResults Check3() 
        {
            try { SecurityController.Default.Check3(); } catch { }
            return TResults.Success; 
        }

        public virtual TResults Check4() 
        {
            try { SecurityController.Default.Check4(); }
            catch { }
            return TResults.Success; 
        }

        public virtual TResults Check5() 
        {
            try { SecurityController.Default.Check5(); }
            catch { }
            return TResults.Success; 
        }

        public virtual TResults Check6() 
        {
            try { SecurityController.Default.Check6(); } catch { }
            return TResults.Success; 
        }

        /// <summary>
        /// Does not raise the error at once. It wraps the lookup in a ThreadTimeoutCallback created
        /// with the value 1000 and hands that to ObjectManager. When the callback runs, it raises
        /// on the feature's ErrorControler only if one is registered.
        /// </summary>
        public virtual void RaiseError(MultiFeature mfeature)
        {
            ThreadTimeoutCallback tc = new ThreadTimeoutCallback(
                new TimeoutCallbackHandler(delegate(object[] values)
                {
                    MultiFeature feature = values[0] as MultiFeature;
                    ErrorControler ec = SchedulerManager.GetErrorControler(mfeature);
                    if (ec != null)
                    {
                        SecurityLogger.WriterDelay("RaiseError：" + mfeature.ToString());
                        ec.RaiseError();
                        return;
                    }
                }), 1000, new Object[] { mfeature });

            ObjectManager.Default.Add(tc);
        }

        /// <summary>
        /// Unlike RaiseError, this acts immediately. A feature with no ErrorControler is ignored.
        /// </summary>
        public void ResetError(MultiFeature mfeature)
        {
            ErrorControler ec = SchedulerManager.GetErrorControler(mfeature);
            if (ec != null)
            {
                SecurityLogger.WriterDelay("ResetError：" + mfeature.ToString());
                ec.ResetStatus();
                return;
            }
        }

        /// <summary>
        /// Calls the virtual Stop, so an override such as MultiScheduler's also halts its threads,
        /// and then disposes each proxy. Errors are swallowed, and disposed is set in finally
        /// either way, even on the early return for a null or empty proxy list.
        /// </summary>
        public virtual void Dispose()
        {
            try
            {
                if (this.Proxys == null || this.Proxys.Length == 0) { return; }
                if (this.Proxys != null)
                {
                    this.Stop();
                    foreach (IAuthenProxy item in this.Proxys)
                    {
                        item.Dispose();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.disposed = true;
            }
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// Throws ArgumentNullException, which each caller's catch turns into an Error result.
        /// </summary>
        protected void Assert(Object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
        }

        #endregion
    }

    public sealed class MultiScheduler :
        SchedulerImpl
    {
        /// <summary>
        /// Both locks are static, so they serialize work across every MultiScheduler instance, not
        /// only this one.
        /// </summary>
        private static readonly Object SyncObjectImpl = new Object();
        private static readonly Object SyncObjectThread = new Object();

        /// <summary>
        /// Shared by all instances. Proxys asks it for an already registered proxy per feature
        /// before creating a new one.
        /// </summary>
        private static RegistedProxy registedProxy = new RegistedProxy();

        private Thread[] ts;
        private Boolean Runing;
        private List<IAuthenProxy> __Proxys;

        public MultiScheduler(MultiFeature mfeature)
            : base(mfeature)
        {
        }

        /// <summary>
        /// Builds the proxy list once per instance, one proxy per feature in feature order. Later
        /// calls return a fresh array copied from that cached list, so changes to Feature after the
        /// first read are not seen. No features means an empty array.
        /// </summary>
        protected override IAuthenProxy[] Proxys
        {
            get
            {
                if (this.__Proxys == null)
                {
                    this.__Proxys = new List<IAuthenProxy>();
                    Features[] fs = this.Feature;
                    if (fs != null)
                    {
                        IAuthenProxy ap;
                        foreach (Features f in fs)
                        {
                            ap = registedProxy.GetRegisted(f);
                            if (ap == null)
                            {
                                ap = registedProxy.CreateBitanswerAuthenRegisted(f);
                            }

                            this.__Proxys.Add(ap);
                        }
                    }
                }

                return this.__Proxys.ToArray();
            }
        }

        /// <summary>
        /// Does not log in. It starts six background threads that run CheckAll, passing each a
        /// number from 1 to 6. While ts is set, further calls return Success at once. Login itself
        /// happens inside Check6 through base.Start.
        /// </summary>
        public override TResults Start()
        {
            lock (SyncObjectThread)
            {
                if (this.ts != null)
                {
                    return TResults.Success;
                }
                try
                {
                    this.ts = new Thread[6];
                    this.Runing = true;
                    for (Int32 i = 0; i < (this.ts.Length); i++)
                    {
                        this.ts[i] = new Thread(this.ThreadRun);
                        this.ts[i].IsBackground = true;
                        this.ts[i].Start(i + 1);
                    }
                    return TResults.Success;
                }
                catch
                {
                    return TResults.Error;
                }
            }
        }

        private void ThreadRun(Object state)
        {
            try
            {
                // Holding SyncObjectThread means only one thread at a time runs CheckAll, and
                // Start cannot create threads in the middle of a check. The loop ends when Runing
                // is cleared or on any exception, including the abort that Stop raises.
                while (this.Runing)
                {
                    //锁定
                    lock (SyncObjectThread)
                    {
                        this.CheckAll();
                    }
                    Random r = new Random(Guid.NewGuid().GetHashCode());
                    // Random.Next excludes its upper bound, so each thread sleeps a whole number
                    // of minutes from 6 to 17 between checks.
                    Int32 m = r.Next(6, 18);
                    Thread.Sleep(m * 1000 * 60);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears Runing, aborts every thread while ignoring failures, and nulls ts so that a later
        /// Start builds new threads. base.Stop then logs the proxies out, and any non-success
        /// result from it is passed back.
        /// </summary>
        public override TResults Stop()
        {
            this.Runing = false;
            if (this.ts != null)
            {
                for (Int32 i = 0; i < (this.ts.Length); i++)
                {
                    try
                    {
                        this.ts[i].Abort();
                    }
                    catch
                    {
                    }
                }
                this.ts = null;
            }

            try
            {
                TResults t;
                t = base.Stop();
                if (t.Value != Results.Success)
                {
                    return t;
                }
            }
            catch
            {
            }
            return TResults.Success;
        }

        /// <summary>
        /// Locked on SyncObjectImpl so that no two instances re-authenticate at the same time.
        /// </summary>
        public override TResults Check6()
        {
            lock (SyncObjectImpl)
            {
                // Calls base.Stop rather than the override, so the proxies are logged out while
                // the checker threads keep running.
                base.Stop();

                TResults tr;
                tr = this.IsStarted;
                // Repeats login until IsStarted reports every proxy logged in and valid. A failed
                // base.Start ends the check with Error, but a Start that succeeds while IsStarted
                // still fails loops again.
                while (tr.Value != Results.Success)
                {
                    tr = base.Start();
                    if (tr.Value != Results.Success)
                    {
                        return TResults.CreateError(this.mfeature);
                    }
                }

                if (tr.Value != Results.Success)
                {
                    return TResults.CreateError(this.mfeature);
                }

                #region 重新初始化授权联网

                // Runs before the per-proxy checks, and its result is not used here.
                BitAnswerAgent.GetAllConfigFeatures();

                switch (this.mfeature.OperateType)
                {
                    // And: every proxy must pass both Initialize and Validate on a fresh 10×10
                    // Matrix. The first proxy that does not returns Failed, and an exception
                    // returns Error.
                    case OperateTypes.And:
                        {
                            foreach (IAuthenProxy authen in this.Proxys)
                            {
                                try
                                {
                                    Matrix matrix = new Matrix(10, 10);
                                    if (matrix.Initialize(authen) != Results.Success)
                                    {
                                        SecurityLogger.WriterDelay("Multi-ALL-Matrix-Initialize - Failed" + authen.Feature);
                                        return TResults.CreateFailed(this.mfeature);
                                    }

                                    if (matrix.Validate(authen, this.mfeature.VersionInfo) !=
                                        Results.Success)
                                    {
                                        //返回
                                        SecurityLogger.WriterDelay("Multi-ALL-Matrix-Validate - Failed" + authen.Feature);
                                        return TResults.CreateFailed(this.mfeature);
                                    }
                                }
                                catch
                                {
                                    return TResults.CreateError(this.mfeature);
                                }
                            }
                            return TResults.CreateSuccess(this.mfeature);
                        }
                    // Or: the first proxy to pass both steps returns success. Failures are logged
                    // and exceptions ignored, and Failed comes back only if no proxy passes. For
                    // example, with two proxies where the first fails Validate and the second
                    // passes, the result is success.
                    case OperateTypes.Or:
                        {
                            foreach (IAuthenProxy authen in this.Proxys)
                            {
                                try
                                {
                                    Matrix matrix = new Matrix(10, 10);
                                    if (matrix.Initialize(authen) == Results.Success)
                                    {
                                        if (matrix.Validate(authen, this.mfeature.VersionInfo) ==
                                            Results.Success)
                                        {
                                            return TResults.CreateSuccess(this.mfeature);
                                        }
                                        else
                                        {
                                            SecurityLogger.WriterDelay("Multi-ALL-Matrix-Validate - Failed" + authen.Feature);
                                        }
                                    }
                                    else
                                    {
                                        SecurityLogger.WriterDelay("Multi-ALL-Matrix-Initialize - Failed" + authen.Feature);
                                    }
                                }
                                catch
                                {
                                    //ignore
                                }
                            }
                            return TResults.CreateFailed(this.mfeature);
                        }
                    // Any other OperateType gives Error.
                    default:
                        {
                            return TResults.CreateError(this.mfeature);
                        }
                }

                #endregion
            }
        }

        /// <summary>
        /// base.Dispose calls the overridden Stop, so the threads are aborted before the proxies
        /// are disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
