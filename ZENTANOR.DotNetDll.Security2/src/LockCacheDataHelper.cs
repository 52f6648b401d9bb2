/*
 * Caches one unsigned value per feature id in LockCacheData objects held by an
 * ObjectDisposeManager, with 600 passed to it when each entry is added. LockCacheManager finds
 * entries by a linear scan of the manager's Objects under its own lock and then the manager's
 * lock. ReadFeature returns null for a missing, disposed or zero entry. CacheFeature updates the
 * value of an existing entry or adds a new one, and always reports true.
 */
using System;
using ZENTANOR.DotNetDll.Component;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 授权锁特征缓存值
    /// </summary>
    internal sealed class LockCacheData : IDisposable
    {
        /// <summary>
        /// 主特征值
        /// </summary>
        public UInt32 FeatureId { get; private set; }
        /// <summary>
        /// 当前扣点值
        /// </summary>
        public UInt32 Value { get; private set; }
        /// <summary>
        /// 是否已经释放资源
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// 构造缓存集合对象
        /// </summary>
        public LockCacheData(UInt32 featureId, UInt32 value)
        {
            // A new entry starts live; only Dispose marks it otherwise.
            this.FeatureId = featureId;
            this.Value = value;
            this.IsDisposed = false;
        }

        /// <summary>
        /// 设置对象特征值
        /// </summary>
        /// <param name="value"></param>
        public void ResetValue(uint value)
        {
            // Changes only the value; the feature id stays fixed until Dispose.
            this.Value = value;
        }

        #region IDisposable 成员

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Disposing also zeroes the id, so an entry cached for id 7 no longer matches 7
            // afterwards. ReadFeature(7) then returns null, and CacheFeature(7, v) adds a fresh
            // entry.
            this.FeatureId = 0;
            this.Value = 0;
            this.IsDisposed = true;
        }

        #endregion
    }

    /// <summary>
    /// 授权锁特征值管理容器
    /// </summary>
    internal sealed class LockCacheManager
    {
        /// <summary>
        /// 托管资源管理容器
        /// </summary>
        private static readonly ObjectDisposeManager ThisObjectDisposeManager = ObjectDisposeManager.Create();
        /// <summary>
        /// 线程安全对象
        /// </summary>
        public static readonly object SyncObject = new object();

        /// <summary>
        /// 参数检索的模块 FeatureId 特征进行读取 Feature 值
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public static Nullable<UInt32> ReadFeature(UInt32 featureId)
        {
            // Both public methods take this lock and then the manager's lock, in that same order.
            lock (SyncObject)
            {
                //托管资源管理容器
                ObjectDisposeManager.DisposeableObject[] value = ThisObjectDisposeManager.Objects;
                // The array was fetched before this lock was taken; the scan runs under the
                // manager's lock.
                lock (ThisObjectDisposeManager.SyncObject)
                {
                    //检索容器内部对象
                    foreach (var dispose in value)
                    {
                        //对象不为空， 切对象类型必定为 LockCacheData 类型
                        if (dispose.Object != null && dispose.Object is LockCacheData)
                        {
                            LockCacheData data = dispose.Object as LockCacheData;
                            // The first entry with a matching id decides the result; later
                            // duplicates are never seen.
                            if (data.FeatureId == featureId)
                            {
                                //已经释放资源， 返回 null
                                if (data.IsDisposed)
                                {
                                    return null;
                                }

                                //当前特征值无效 Value <= 0 为无效值
                                if (data.Value <= 0)
                                {
                                    // Value is unsigned, so this test only catches exactly 0; a
                                    // cached 0 reads back as null, the same as no entry.
                                    return null;
                                }

                                return data.Value;
                            }
                        }
                    }
                    //不存在此特征值集合， 则返回 null
                    return null;
                }
            }
        }

        /// <summary>
        /// 参数检索的模块 FeatureId 特征进行读取 Feature 值
        /// 以 FeatureId 主特征作为键， 以 FeatureValue 次特征作为值保存
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public static bool CacheFeature(UInt32 featureId, UInt32 featureValue)
        {
            lock (SyncObject)
            {
                //托管资源管理容器
                var value = ThisObjectDisposeManager.Objects;

                //检索容器内部存在此FeatureId 主特征键
                LockCacheData exist = null;
                lock (ThisObjectDisposeManager.SyncObject)
                {
                    foreach (var dispose in value)
                    {
                        //对象不为空， 切对象类型必定为 LockCacheData 类型
                        if (dispose.Object != null && dispose.Object is LockCacheData)
                        {
                            LockCacheData data = dispose.Object as LockCacheData;
                            if (data.FeatureId == featureId)
                            {
                                exist = data;
                                break;
                            }
                        }
                    }

                    //存在 Feature主特征类型的对象， 则变更对应的 Value 值
                    if (exist != null)
                    {
                        //存在对象已经释放了资源
                        if (exist.IsDisposed)
                        {
                            // Reached only for id 0, because disposal zeroes the id. The call
                            // reports success without storing anything.
                            return true;
                        }

                        //变更特征值
                        if (exist.Value != featureValue)
                        {
                            // Only the value changes; the entry keeps its original place in the
                            // container.
                            exist.ResetValue(featureValue);
                        }

                        return true;
                    }
                }

                //无已经保存的特征值
                ThisObjectDisposeManager.Add(new LockCacheData(featureId, featureValue), 600);

                // New entries are added after the manager's lock has been released, but while this
                // class's lock is still held.
                return true;
            }
        }
    }
}
