/*
 * Records whether its one feature is in an error state. Raise stores 0 for the feature, Validate
 * reports Failed while that 0 is present and Success otherwise, and ResetStatus or Dispose clear
 * it. All access goes through one lock, so timer threads and other callers can share an instance.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Security2;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 错误状态类
    /// </summary>
    public sealed class ErrorStatus : IDisposable
    {
        /// <summary>
        /// Keyed by feature, but only ever written with this instance's own mfeature, so it holds
        /// at most one entry.
        /// </summary>
        private Dictionary<MultiFeature, int> __Items;

        private MultiFeature mfeature;
        /// <summary>
        /// 获取附加该错误状态的加密点
        /// </summary>
        internal MultiFeature Mfeature
        {
            get
            {
                return mfeature;
            }
        }

        private readonly object SyncObject = new object();

        /// <summary>
        /// 初始化ErrorStatus的新实例
        /// </summary>
        /// <param name="mfeature">加密点</param>
        internal ErrorStatus(MultiFeature mfeature)
        {
            this.mfeature = mfeature;
            this.__Items = new Dictionary<MultiFeature, int>();
        }

        /// <summary>
        /// 引发错误
        /// </summary>
        public void Raise()
        {
            lock (SyncObject)
            {
                if (this.__Items.ContainsKey(mfeature))
                {
                    // Raising twice is the same as raising once: the entry is just set to 0 again.
                    this.__Items[mfeature] = 0;
                    return;
                }
                this.__Items.Add(mfeature, 0);
            }
        }

        /// <summary>
        /// 获取验证信息
        /// </summary>
        /// <returns></returns>
        public TResults Validate()
        {
            lock (SyncObject)
            {
                if (!__Items.ContainsKey(mfeature))
                {
                    return TResults.Success;
                }
                // Nothing in this class stores a value other than 0, so a present entry here
                // yields Failed.
                int errorValue = __Items[mfeature];
                if (errorValue == 0)
                {
                    return TResults.CreateFailed(mfeature);
                }
                return TResults.Success;
            }
        }

        /// <summary>
        /// 重置错误
        /// </summary>
        public void ResetStatus()
        {
            lock (SyncObject)
            {
                // After clearing, Validate returns Success until the next Raise.
                this.__Items.Clear();
            }
        }

        /// <summary>
        /// 释放对象占用的资源
        /// </summary>
        public void Dispose()
        {
            lock (SyncObject)
            {
                this.__Items.Clear();
            }
        }
    }
}
