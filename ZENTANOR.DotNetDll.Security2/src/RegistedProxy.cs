/*
 * Registry that maps each Features value to one IAuthenProxy, with registration, lookup,
 * get-or-create and removal all done under a single lock. Dispose disposes every registered proxy,
 * ignores their errors and empties the map.
 */
using System;
using System.Collections.Generic;
namespace ZENTANOR.DotNetDll.Security2 {
    public sealed class RegistedProxy : IDisposable {
        /// <summary>
        /// At most one proxy per feature; the dictionary key enforces this.
        /// </summary>
        Dictionary<Features,IAuthenProxy> __Items;
        readonly object ThisSyncObjectRegisted = new object();
        public RegistedProxy() {
            this.__Items = new Dictionary<Features, IAuthenProxy>();
        }
        /// <summary>
        /// The first registration wins: a duplicate feature returns false and leaves the existing
        /// proxy in place.
        /// </summary>
        public bool Registe(Features feature,IAuthenProxy hasp) {
            lock (ThisSyncObjectRegisted) {
                if (!this.__Items.ContainsKey(feature)) {
                    this.__Items.Add(feature, hasp);
                    return true;
                }
            }
            return false;
        }
        public bool IsRegisted(Features feature) {
            lock (ThisSyncObjectRegisted) {
                if (this.__Items.ContainsKey(feature))
                    return true;
            }
            return false;
        }
        public IAuthenProxy GetRegisted(Features feature) {
            lock (ThisSyncObjectRegisted) {
                if (this.__Items.ContainsKey(feature)) {
                    return this.__Items[feature];
                }
            }
            return null;
        }
        /// <summary>
        /// Lookup and creation happen under one lock, so concurrent callers for the same feature
        /// get the same BitAnswerAgent.
        /// </summary>
        public IAuthenProxy CreateBitanswerAuthenRegisted(Features feature) {
            lock (ThisSyncObjectRegisted) {
                if (this.__Items.ContainsKey(feature))
                    return this.__Items[feature];
                IAuthenProxy agent = new BitAnswerAgent(feature);
                this.__Items.Add(feature,agent);
                return agent;
            }
        }
        /// <summary>
        /// The proxy is removed even if its Dispose throws; the return value reports whether the
        /// feature was registered.
        /// </summary>
        public bool UnRegiste(Features feature) {
            lock (ThisSyncObjectRegisted) {
                if (this.__Items.ContainsKey(feature)) {
                    try {
                        IAuthenProxy proxy = this.__Items[feature];
                        proxy.Dispose();

                    }
                    catch {
                    }
                    this.__Items.Remove(feature);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs without the lock and ignores exceptions from each proxy's Dispose.
        /// </summary>
        public void Dispose() {
            if (this.__Items.Count > 0) {
                foreach (KeyValuePair<Features,IAuthenProxy> entry in this.__Items) {
                    try {
                        entry.Value.Dispose();
                    }
                    catch {
                    }
                }
                this.__Items.Clear();
            }
            GC.SuppressFinalize(this);
        }
    }
}
