/*
 * Process-wide registries that hand out one error controller and one single scheduler per feature,
 * creating each on first request and reusing it afterwards. Controllers live in a dictionary
 * guarded by ErrorControlerSyncObject. Schedulers live in per-kind dictionaries that
 * UnConfigration disposes and drops, so the next request builds fresh instances. ResetErrorStatus
 * clears every controller's status, and Configration only checks that a feature array is
 * non-empty.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Security2;
using ZENTANOR.DotNetDll.Component;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 调度管理器
    /// </summary>
    public sealed class SchedulerManager
    {
        #region 类变量
        /// <summary>
        /// Created lazily by GetErrorControler; it stays null until the first request, and
        /// ContainsErrorControler treats null as empty.
        /// </summary>
        private static Dictionary<MultiFeature, ErrorControler> __ErrorControlers;
        /// <summary>
        /// 错误控制器集块
        /// </summary>
        private static object ErrorControlerSyncObject = new object();
        #endregion

        /// <summary>
        /// 是否包含指定的错误控制器
        /// </summary>
        /// <param name="mfeature"></param>
        /// <returns></returns>
        public static bool ContainsErrorControler(MultiFeature mfeature)
        {
            lock (ErrorControlerSyncObject)
            {
                // Checks without creating, so asking does not allocate the dictionary.
                if (__ErrorControlers == null)
                {
                    return false;
                }
                return __ErrorControlers.ContainsKey(mfeature);
            }
        }

        /// <summary>
        /// 获取错误控制器(这个方法将始终返回非空值)
        /// </summary>
        /// <param name="mfeature"></param>
        /// <returns></returns>
        public static ErrorControler GetErrorControler(MultiFeature mfeature)
        {
            lock (ErrorControlerSyncObject)
            {
                if (__ErrorControlers == null)
                {
                    __ErrorControlers = new Dictionary<MultiFeature, ErrorControler>();
                }

                Dictionary<MultiFeature, ErrorControler> items = __ErrorControlers;
                // Get-or-add under the lock, so two threads asking for the same feature receive
                // the same controller, and the result is never null.
                if (!items.ContainsKey(mfeature))
                {
                    items.Add(mfeature, new ErrorControler(mfeature));
                }
                ErrorControler errorCtrl = items[mfeature];
                return errorCtrl;
            }
        }

        internal static void ResetErrorStatus()
        {
            try
            {
                lock (SchedulerManager.ErrorControlerSyncObject)
                {
                    if (__ErrorControlers == null)
                    {
                        return;
                    }

                    // Every registered controller has its status reset. Any exception, including
                    // one thrown by a single controller, ends the loop and is swallowed, so the
                    // caller never sees a failure.
                    foreach (KeyValuePair<MultiFeature, ErrorControler> item in __ErrorControlers)
                    {
                        item.Value.ResetStatus();
                    }
                }
            }
            catch { }
        }

        #region private propertys
        private static Dictionary<MultiFeature, IScheduler> __matrixISchedulers;
        private static object SyncObjectMatrix = new object();
        /// <summary>
        /// Creates the dictionary on first read and returns that same one afterwards, until
        /// UnConfigration sets the field back to null.
        /// </summary>
        private static Dictionary<MultiFeature, IScheduler> MatrixSchedulers
        {
            get
            {
                if (__matrixISchedulers == null)
                {
                    __matrixISchedulers = new Dictionary<MultiFeature, IScheduler>();
                }
                return __matrixISchedulers;
            }
        }

        private static Dictionary<MultiFeature, IScheduler> __multiISchedulers;
        private static object SyncObjectMulti = new object();
        private static Dictionary<MultiFeature, IScheduler> MultiSchedulers
        {
            get
            {
                if (__multiISchedulers == null)
                {
                    __multiISchedulers = new Dictionary<MultiFeature, IScheduler>();
                }
                return __multiISchedulers;
            }
        }
        #endregion

        /// <summary>
        /// 调度器配置，当这个方法调用失败后，应通过程序结束运行
        /// </summary>
        public static bool Configration(MultiFeature[] mfeatures)
        {
            try
            {
                // This is the only check: null or empty input gives false, anything else gives
                // true, and no state is changed.
                if (mfeatures == null || mfeatures.Length == 0)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 终止调度器配置，当这个方法调用失败后，应通过程序结束运行
        /// </summary>
        /// <returns>是否成功配置运行</returns>
        public static bool UnConfigration()
        {
            try
            {
                // Each scheduler map is disposed entry by entry, emptied and set to null, so later
                // GetSingleScheduler calls build new instances rather than return disposed ones.
                if (__matrixISchedulers != null)
                {
                    foreach (IScheduler item in __matrixISchedulers.Values)
                    {
                        if (item != null)
                        {
                            item.Dispose();
                        }
                    }
                    __matrixISchedulers.Clear();
                    __matrixISchedulers = null;
                }
                if (__multiISchedulers != null)
                {
                    foreach (IScheduler item in __multiISchedulers.Values)
                    {
                        if (item != null)
                        {
                            item.Dispose();
                        }
                    }
                    __multiISchedulers.Clear();
                    __multiISchedulers = null;
                }
                if (__singleSchedulers != null)
                {
                    foreach (IScheduler item in __singleSchedulers.Values)
                    {
                        if (item != null)
                        {
                            item.Dispose();
                        }
                    }
                    __singleSchedulers.Clear();
                    __singleSchedulers = null;
                }

                // Also force-disposes every object held by the shared ObjectManager whose Tag text
                // is "HaspScheduler".
                IAllowDisposable[] objs = ObjectManager.Default.Objects;
                foreach (IAllowDisposable obj in objs)
                {
                    if(obj.Tag != null && obj.Tag.ToString() == "HaspScheduler")
                    {
                        obj.DisposeCoerce();
                    }
                }
            }
            catch { }
            // An exception stops the sweep where it occurred, and true is still returned.
            return true;
        }
        
        #region single scheduler

        private static Dictionary<MultiFeature, IScheduler> __singleSchedulers;
        private static object SingleSchedulerSyncObject = new object();

        /// <summary>
        /// 获取指定简易加密的共享管理器
        /// </summary>
        /// <param name="mfeature"></param>
        /// <returns></returns>
        public static IScheduler GetSingleScheduler(MultiFeature mfeature)
        {
            lock (SingleSchedulerSyncObject)
            {
                if (__singleSchedulers == null)
                {
                    __singleSchedulers = new Dictionary<MultiFeature, IScheduler>();
                }
                Dictionary<MultiFeature, IScheduler> items = __singleSchedulers;
                // Same get-or-add pattern as GetErrorControler, under SingleSchedulerSyncObject,
                // so each feature maps to one SingleScheduler until UnConfigration runs.
                if (!items.ContainsKey(mfeature))
                {
                    items.Add(mfeature, new SingleScheduler(mfeature));
                }
                IScheduler scheduler = items[mfeature];
                // The return value is not used; with a one-element array it is always true.
                Configration(new MultiFeature[] { mfeature });
                return scheduler;
            }
        }
        #endregion
    }
}
