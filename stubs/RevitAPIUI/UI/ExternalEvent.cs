// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// A request, from a modeless window, to run a handler in the API context: Raise queues it,
    /// and the handler runs at the host's next idle time (UIApplication.RaiseIdling).
    /// </summary>
    public class ExternalEvent : IDisposable
    {
        internal static readonly List<ExternalEvent> pending = new List<ExternalEvent>();
        private readonly IExternalEventHandler handler;

        private ExternalEvent(IExternalEventHandler handler)
        {
            this.handler = handler;
        }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            return new ExternalEvent(handler);
        }

        public bool IsPending { get { lock (pending) { return pending.Contains(this); } } }

        public ExternalEventRequest Raise()
        {
            lock (pending)
            {
                if (pending.Contains(this)) { return ExternalEventRequest.Pending; }
                pending.Add(this);
                return ExternalEventRequest.Accepted;
            }
        }

        /// <summary>Runs every raised event's handler once.</summary>
        internal static void RunPending(UIApplication application)
        {
            List<ExternalEvent> raised;
            lock (pending)
            {
                raised = new List<ExternalEvent>(pending);
                pending.Clear();
            }
            foreach (ExternalEvent externalEvent in raised) { externalEvent.handler.Execute(application); }
        }

        public void Dispose()
        {
            lock (pending) { pending.Remove(this); }
        }
    }
}
