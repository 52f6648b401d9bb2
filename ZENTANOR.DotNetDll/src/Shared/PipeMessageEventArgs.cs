using System;

namespace ZENTANOR.DotNetDll.Shared
{
    /// <summary>
    /// One message received by PipeMessageServer: the message type and the body text of its frame.
    /// </summary>
    public class PipeMessageEventArgs : EventArgs
    {
        public PipeMessageEventArgs(int intType, string strMessage)
        {
            this.MessageType = intType;
            this.Message = strMessage;
        }

        public int MessageType { get; private set; }

        public string Message { get; private set; }
    }
}
