using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.Hook
{
	/// <summary>
	/// Generates Window Messages for Hook events
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		/// <summary>
		/// Creates instance of EvenArgs for windows message
		/// </summary>
		/// <param name="msg">Message</param>
        public MessageEventArgs(Message msg)
		{
			// Message is a struct, so this holds a copy. Changing Msg does not affect the original
			// message.
			this.Msg = msg;
		}

		/// <summary>
		/// Gets or sets Windows messages for hook event
		/// </summary>
		public Message Msg { set; get; }
	}	
}
