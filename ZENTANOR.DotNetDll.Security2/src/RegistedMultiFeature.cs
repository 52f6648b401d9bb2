/*
 * Holds a list of MultiFeature registrations, with one shared instance available through Default.
 * Register, unregister and lookup calls all lock the same static object, and Registeds hands out a
 * snapshot copy. Duplicates are detected with List.Contains, so they depend on MultiFeature's
 * Equals.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 注册到系统环境的验证项
    /// </summary>
    public sealed class RegistedMultiFeature : IDisposable
    {
        List<MultiFeature> __Items;
        /// <summary>
        /// Created on the first read of Default and then returned on every later read.
        /// </summary>
        static RegistedMultiFeature __Default;

        public RegistedMultiFeature()
        {
            __Items = new List<MultiFeature>();
        }

        /// <summary>
        /// Static, so this single lock is shared by every instance, including Default; operations
        /// on separate instances also wait on each other.
        /// </summary>
        static object SyncObjectRegisted = new object();

        public static RegistedMultiFeature Default
        {
            get
            {
                if(__Default == null)
                    __Default = new RegistedMultiFeature();
                return __Default;
            }
        }

        /// <summary>
        /// Returns true only when the feature was added, and false when an equal one is already
        /// present.
        /// </summary>
        public bool Registe(MultiFeature mfeature)
        {
            lock (SyncObjectRegisted)
            {
                if (!this.__Items.Contains(mfeature))
                {
                    this.__Items.Add(mfeature);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when nothing equal was registered; List.Remove drops only the first equal
        /// entry.
        /// </summary>
        public bool UnRegiste(MultiFeature mfeature)
        {
            lock (SyncObjectRegisted)
            {
                if (this.__Items.Contains(mfeature))
                {
                    this.__Items.Remove(mfeature);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes every registration and returns true even when the list was already empty.
        /// </summary>
        public bool UnRegiste()
        {
            lock (SyncObjectRegisted)
            {
                if (__Items != null && __Items.Count > 0)
                    __Items.Clear();
            }
            return true;
        }

        public bool IsRegisted(MultiFeature mfeature)
        {
            lock (SyncObjectRegisted)
            {
                if (this.__Items.Contains(mfeature))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when any registered MultiFeature reports the feature through ContainsFeature; the
        /// scan stops at the first match.
        /// </summary>
        public bool IsRegisted(Features fp)
        {
            lock (SyncObjectRegisted)
            {
                foreach (MultiFeature mf in __Items)
                {
                    if (mf.ContainsFeature(fp))
                        return true;
                }
            }
            return false;
        }

        public MultiFeature[] Registeds
        {
            get
            {
                MultiFeature[] registed;
                lock (SyncObjectRegisted)
                {
                    // The copy is taken under the lock, so callers can iterate it without holding
                    // the lock or seeing later changes.
                    registed = this.__Items.ToArray();
                }
                return registed;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Empties the list but keeps it, so the instance stays usable after Dispose.
        /// </summary>
        public void Dispose()
        {
            if (__Items != null)
            {
                __Items.Clear();
            }
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
