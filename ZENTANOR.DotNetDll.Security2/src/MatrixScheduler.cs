/*
 * Decides whether a MultiFeature set is licensed by checking each of its features through a proxy
 * and combining the results with And or Or. Check4 runs under a static lock: it stops and restarts
 * the base scheduler so that a login takes place on every call, then lets BitAnswerAgent cache the
 * licensed feature list. After that it initializes and validates a fresh Matrix for each proxy
 * against the requested VersionInfo. The proxy list is built once per instance from the registered
 * proxies, and a BitAnswer-backed proxy is created for any feature without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 矩阵调度 All or Array
    /// </summary>
    public sealed class MatrixScheduler : SchedulerImpl
    {
        #region Filed
        /// <summary>
        /// 授权代理服务对象集合
        /// </summary>
        private List<IAuthenProxy> __Proxys;
        /// <summary>
        /// 线程安全对象
        /// </summary>
        private static readonly object SyncObjectImpl = new object();

        /// <summary>
        /// 注册申请授权服务对象
        /// </summary>
        private static RegistedProxy registedProxy = new RegistedProxy();

        #endregion

        /// <summary>
        /// 使用授权特征掩码实例化对象
        /// </summary>
        /// <param name="mfeature"></param>
        public MatrixScheduler(MultiFeature mfeature)
            : base(mfeature)
        {
            
        }

        #region Methods

        /// <summary>
        /// 获取使用的代理服务对象
        /// </summary>
        protected override IAuthenProxy[] Proxys
        {
            get
            {
                // Built on first access and kept for this instance; each read returns a new array
                // copy of the same proxies.
                if (this.__Proxys == null)
                {
                    //实例化 IAuthenProxy 对象实列， 仅使用注册的服务
                    this.__Proxys = new List<IAuthenProxy>();

                    var result = this.Feature;
                    if (result != null)
                    {
                        foreach (var feature in result)
                        {
                            var proxy = MatrixScheduler.registedProxy.GetRegisted(feature);
                            if (proxy == null)
                            {
                                // A feature without a registered proxy gets one made here, so the
                                // list holds one proxy per feature in Feature order.
                                proxy = MatrixScheduler.registedProxy.CreateBitanswerAuthenRegisted(feature);
                            }

                            this.__Proxys.Add(proxy);
                        }
                    }
                }
                return this.__Proxys.ToArray();
            }
        }

        /// <summary>
        /// 执行授权核查
        /// </summary>
        /// <returns></returns>
        public override TResults Check4()
        {
            TResults r = null;

            lock (SyncObjectImpl)
            {
                //每次调用都保证登陆实践一次
                base.Stop();

                // The loop runs at most once. Start is called only when IsStarted does not report
                // success after the Stop above.
                r = base.IsStarted;
                while (r.Value != Results.Success)
                {
                    r = base.Start();
                    break;
                }

                if (r.Value != Results.Success)
                {
                    // A failed start produces an Error result, which differs from the Failed
                    // result used when a feature check fails.
                    return TResults.CreateError(this.mfeature);
                }

                // The return value is ignored; the call fills the cached feature array in
                // BitAnswerAgent the first time it finds a session.
                BitAnswerAgent.GetAllConfigFeatures();

                //开始循环特征模块， 断言 mfeature 至少包含一个模块
                var type = this.mfeature.OperateType;
                // With an empty proxy list, And yields Success and Or yields Failed.
                switch (type)
                {
                    //1->产品需求 and or ...
                    case OperateTypes.And:
                        {
                            //所有结果 And
                            foreach (var proxy in this.Proxys)
                            {
                                try
                                {
                                    // A new Matrix is built for every proxy on every call, so no
                                    // matrix state carries over between checks.
                                    Matrix matrix = new Matrix(10, 10);
                                    while (matrix.Initialize(proxy) != Results.Success)
                                    {
                                        SecurityLogger.WriterDelay("Matrix-ALL-Matrix-Initialize - Failed" + proxy.Feature);
                                        // The first proxy that fails initialization or validation
                                        // ends the And check with Failed; the remaining proxies
                                        // are not tried.
                                        return TResults.CreateFailed(this.mfeature);
                                    }
                                    while (matrix.Validate(proxy, this.mfeature.VersionInfo) != Results.Success)
                                    {
                                        SecurityLogger.WriterDelay("Matrix-ALL-Matrix-Validate - Failed" + proxy.Feature);
                                        return TResults.CreateFailed(this.mfeature);
                                    }
                                }
                                //用逻辑保证一定要登陆核实模块授权，并验证当前授权特征值得有效性再退出， 下次则再检测
                                catch
                                {
                                    // Any exception in the And branch ends the check with Error,
                                    // not Failed.
                                    return TResults.CreateError(this.mfeature);
                                }
                            }

                            return TResults.CreateSuccess(this.mfeature);
                        }
                    //2->产品需求 and or ...
                    case OperateTypes.Or:
                        {
                            //所有结果 Or
                            foreach (var proxy in this.Proxys)
                            {
                                try
                                {
                                    Matrix matrix = new Matrix(10, 10);
                                    while (matrix.Initialize(proxy) == Results.Success)
                                    {
                                        while (matrix.Validate(proxy, this.mfeature.VersionInfo) == Results.Success)
                                        {
                                            // The first proxy that both initializes and validates
                                            // ends the Or check with Success.
                                            return TResults.CreateSuccess(this.mfeature);
                                        }
                                        SecurityLogger.WriterDelay("Matrix-ALL-Matrix-Validate - Failed" + proxy.Feature);
                                        break;
                                    }
                                    // Also logged after a validation failure, because the break
                                    // above leads here as well.
                                    SecurityLogger.WriterDelay("Matrix-ALL-Matrix-Initialize - Failed" + proxy.Feature);
                                }
                                //用逻辑保证一定要登陆核实模块授权，并验证当前授权特征值得有效性再退出， 下次则再检测
                                catch
                                {

                                }
                            }

                            // Reached only when no proxy passed; exceptions in the Or branch are
                            // ignored and the next proxy is tried.
                            return TResults.CreateFailed(this.mfeature);
                        }
                    default://理论不存在,或者未赋值
                        {
                            //未知情况暂时不处理
                            return TResults.CreateError(this.mfeature);
                        }
                }
            }
        }

        #endregion
    }
}
