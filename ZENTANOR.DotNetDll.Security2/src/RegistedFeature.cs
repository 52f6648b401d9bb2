/*
 * Holds a list of distinct Features values; the type is marked obsolete. Registering, removing,
 * clearing and membership tests all lock on one static object, so every instance serializes
 * against every other. Registeds returns a copy of the list taken under that lock, while the
 * enumerators walk the live list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 已经注册的功能模块对象集合
    /// </summary>
    [Obsolete]
    public sealed class RegistedFeature : IEnumerable<Features>, IDisposable
    {
        /// <summary>
        /// 集合内部成员
        /// </summary>
        private List<Features> __Items;
        //线程安全注册表
        private static object SyncObjectRegisted = new object();

        /// <summary>
        /// 注册对象关联堆栈
        /// </summary>
        public RegistedFeature()
        {
            __Items = new List<Features>();
        }

        /// <summary>
        /// 添加授权
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public bool Registe(Features feature)
        {
            lock (RegistedFeature.SyncObjectRegisted)
            {
                // A duplicate is not added, and the call returns false.
                if (!__Items.Contains(feature))
                {
                    __Items.Add(feature);
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 撤销授权
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public bool UnRegiste(Features feature)
        {
            lock (RegistedFeature.SyncObjectRegisted)
            {
                if (__Items.Contains(feature))
                {
                    // Returns false when the value was not registered.
                    __Items.Remove(feature);
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// 清空授权撤销
        /// </summary>
        /// <returns></returns>
        public bool UnRegiste()
        {
            // Always returns true, even when the list was already empty.
            lock (RegistedFeature.SyncObjectRegisted)
            {
                //允许批量撤销
                if (__Items != null && __Items.Count > 0)
                {
                    __Items.Clear();
                }
            }

            return true;
        }
        /// <summary>
        /// 是否已经注册
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public bool IsRegisted(Features feature)
        {
            lock (RegistedFeature.SyncObjectRegisted)
            {
                if (__Items.Contains(feature))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取注册值集合
        /// </summary>
        public Features[] Registeds
        {
            get
            {
                Features[] r;
                lock (RegistedFeature.SyncObjectRegisted)
                {
                    // Copied under the lock, so the caller gets a snapshot that later
                    // registrations do not change.
                    r = this.__Items.ToArray();
                }

                return r;
            }
        }

        #region IEnumerable<Feature> 成员
        /// <summary>
        /// 释放安全迭代
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Features> GetEnumerator()
        {
            // Hands out the live list's enumerator without taking the lock.
            return this.__Items.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员
        /// <summary>
        /// 释放安全迭代
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.__Items.GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// 释放关联资源
        /// </summary>
        public void Dispose()
        {
            if (this.__Items != null)
            {
                // Empties the list, so the instance can still be used afterwards and starts empty.
                this.__Items.Clear();
            }

            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
