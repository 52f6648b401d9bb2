using System;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.XTManage.Common.Methods
{
    /// <summary>
    /// Message boxes of the management forms, on top of MessageShowBase.
    /// </summary>
    public class MessageShow : MessageShowBase
    {
        public static void Information(string strText)
        {
            Infomation(strText);
        }

        /// <summary>Shows the exception's message as an error.</summary>
        public static void ExceptionInfo(Exception ex)
        {
            Error(ex.Message);
        }
    }
}
