/*
 * Wraps a single shared PipeMessageServer behind static methods. Start creates the server on first
 * use, hooks its MessageArrived and starts it with 8006. Stop disposes it and clears it. The
 * SendMessage overloads start the server when none exists and then delegate to it. Incoming
 * messages are forwarded to subscribers of the static MessageArrived event, which live apart from
 * the server and therefore survive Stop and a later Start.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Shared;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ProcMessageManage
    {
        private static PipeMessageServer service = null;
        /// <summary>
        /// 开始启动对外监听服务
        /// </summary>
        public static bool Start()
        {
            if (service == null)
            {
                service = new ZENTANOR.DotNetDll.Shared.PipeMessageServer();
                // The handler is attached only when a server is created, so calling Start again
                // does not add duplicate forwarding.
                service.MessageArrived += new EventHandler<PipeMessageEventArgs>(OnMessageArrived);
            }
            return service.Start(8006);
        }

        public static void Stop()
        {
            if (service != null)
            {
                service.Dispose();
                // Clearing the field lets the next Start or SendMessage build a fresh server.
                service = null;
            }
        }

        private static EventHandler<PipeMessageEventArgs> __MessageArrived;
        public static event EventHandler<PipeMessageEventArgs> MessageArrived
        {
            add
            {
                EventHandler<PipeMessageEventArgs> previous;
                EventHandler<PipeMessageEventArgs> current = __MessageArrived;
                // Lock-free subscribe: the combined delegate is stored only if the field still
                // holds the value it was built from. Otherwise the loop retries with the newer
                // value, so concurrent subscriptions are not lost.
                do
                {
                    previous = current;
                    EventHandler<PipeMessageEventArgs> updated = (EventHandler<PipeMessageEventArgs>)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler<PipeMessageEventArgs>>(ref __MessageArrived, updated, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<PipeMessageEventArgs> previous;
                EventHandler<PipeMessageEventArgs> current = __MessageArrived;
                do
                {
                    previous = current;
                    // Same compare-and-retry loop as add, using Delegate.Remove; removing a
                    // handler that is not subscribed leaves the list unchanged.
                    EventHandler<PipeMessageEventArgs> updated = (EventHandler<PipeMessageEventArgs>)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler<PipeMessageEventArgs>>(ref __MessageArrived, updated, previous);
                }
                while (current != previous);
            }
        }

        static void OnMessageArrived(object sender, PipeMessageEventArgs e)
        {
            // Forwards with the server as sender; with no subscribers the message is dropped.
            if (__MessageArrived != null)
            {
                __MessageArrived(sender, e);
            }
        }

        public static bool SendMessage(int intFlag,byte[] buffer)
        {
            // When no server exists and Start returns false, nothing is sent and the call returns
            // false.
            if (service == null && !Start())
            {
                return false;
            }
            return service.SendMessage(intFlag, buffer);
        }

        public static bool SendMessage(int intFlag, string strMessage)
        {
            if (service == null && !Start())
            {
                return false;
            }
            return service.SendMessage(intFlag, strMessage);
        }
        
    }
}
