/*
 * Carries one typed value in Data for standard .NET event handlers.
 */
using System;

namespace ZENTANOR.XTManage.Common.Shared
{
    public class TEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Data stays default(T) until assigned.
        /// </summary>
        public TEventArgs()
        {
        }

        public TEventArgs(T data)
        {
            this.Data = data;
        }

        public T Data { get; set; }
    }
}
