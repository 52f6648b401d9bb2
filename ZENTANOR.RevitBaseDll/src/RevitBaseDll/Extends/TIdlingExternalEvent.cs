/*
 * Queues requests and runs them one at a time on the Revit application's Idling event, so work
 * runs where UIApplication is available. Create needs ExternalApplication.Default to be set and a
 * non-null handler, and the constructor subscribes to Idling. Each Raise overload enqueues a key
 * with an optional callback under lock(this). Each Idling call dequeues at most one item, runs its
 * callback or else Handler.Execute, and then asks for Idling to be raised again without delay.
 * Dispose unsubscribes, and any later Idling call returns early.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 适用IdlingEvent的 ExternalEvent
    /// </summary>
    public class TIdlingExternalEvent : IDisposable
    {
        /// <summary>
        /// Once set, the Idling handler stops dequeuing, even if items are still queued.
        /// </summary>
        private bool __Disposeed; // to detect redundant calls
        private ExternalApplication applicaion = null;
        /// <summary>
        /// Shared by the Raise overloads and the Idling handler, so every access takes lock(this).
        /// </summary>
        private Queue<KeyValueObject> listQueue = null;

        private TIdlingExternalEvent()
        {
            this.__Disposeed = false;

            applicaion = ExternalApplication.Default;

            if (applicaion == null)
                throw new InvalidOperationException("ExternalApplication.Default is null");

            listQueue = new Queue<KeyValueObject>();
            // The subscription is made before Handler is assigned; Create sets Handler through the
            // object initializer right after this constructor returns.
            this.applicaion.Idling += new EventHandler<IdlingEventArgs>(applicaion_Idling);
            this.Handler = null;
        }
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="handler"></param>
        /// <returns></returns>
        public static TIdlingExternalEvent Create(TIdlingExternalEventHandler handler)
        {
            if (handler == null)
                throw new ArgumentNullException("handler");
            return new TIdlingExternalEvent() { Handler = handler };
        }

        void applicaion_Idling(object sender, IdlingEventArgs e)
        {
            if (__Disposeed)
                return;

            KeyValueObject kvo = null;

            bool deQueue = false;
            // Only the dequeue is locked; the callback or handler runs outside the lock, so Raise
            // calls are not blocked while work executes.
            lock(this)
                if (listQueue.Count > 0)
                {
                    kvo = listQueue.Dequeue();
                    deQueue = true;
                }
            if (deQueue)
            {
                // 如果回调方法为空 执行handler
                if (kvo.Callback != null)
                    kvo.Callback(new ExternalEventExecuteEventArgs(kvo.Key, new ExternalDataWrapper((UIApplication)sender)));
                else
                    Handler.Execute(kvo.Key, (UIApplication)sender);
                // 强制执行IdlingEvent
                e.SetRaiseWithoutDelay();
            }
        }
        /// <summary>
        /// Raise
        /// </summary>
        /// <returns></returns>
        public bool Raise()
        {
            // Generates a key and enqueues with no callback, so Handler.Execute handles the
            // request.
            return Raise(PubMethod.CreateGuidKey());
        }
        public bool Raise(object key)
        {
            lock (this)
                this.listQueue.Enqueue(new KeyValueObject(key, null));
            // Returns true on every call; queuing has no failure result.
            return true;
        }
        /// <summary>
        /// Raise
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public bool Raise(RaisedCallback callback)
        {
            return Raise(PubMethod.CreateGuidKey(), callback);
        }
        /// <summary>
        /// Raise
        /// </summary>
        /// <param name="key"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public bool Raise(object key, RaisedCallback callback)
        {
            // A null callback is rejected here; callback-less requests go through Raise(object)
            // instead.
            if (callback == null)
                throw new ArgumentNullException("callback");
            lock (this)
                this.listQueue.Enqueue(new KeyValueObject(key, callback));
            return true;
        }
        /// <summary>
        /// Handler
        /// </summary>
        public TIdlingExternalEventHandler Handler
        {
            get;
            private set;
        }

        public bool Disposeed
        {
            get { return __Disposeed; }
        }

        public void Dispose()
        {
            // The unsubscribe happens only on the first call; repeated calls just set the flag
            // again.
            if (!__Disposeed)
                if (applicaion != null)
                    applicaion.Idling -= applicaion_Idling;
            __Disposeed = true;
        }
        ~TIdlingExternalEvent()
        {
            Dispose();
        }

        private class KeyValueObject
        {
            public KeyValueObject(object key, RaisedCallback callback)
            {
                this.Key = key;
                this.Callback = callback;
            }

            public object Key
            {
                get;
                set;
            }

            public RaisedCallback Callback
            {
                get;
                set;
            }
        }
    }
}
