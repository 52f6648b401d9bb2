/*
 * Event data carrying an ExternalDataWrapper and an optional key. The key stays null when the
 * one-argument constructor is used.
 */
using System;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ExternalEventExecuteEventArgs : EventArgs
    {
        public object Key { get; private set; }

        public ExternalDataWrapper Wrapper { get; private set; }

        public ExternalEventExecuteEventArgs(ExternalDataWrapper wrapper)
        {
            Wrapper = wrapper;
        }

        public ExternalEventExecuteEventArgs(object key, ExternalDataWrapper wrapper)
        {
            Key = key;
            Wrapper = wrapper;
        }
    }
}
