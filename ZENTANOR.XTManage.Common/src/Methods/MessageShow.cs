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

        /// <summary>Asks the question, its text formatted with the arguments; true for Yes.</summary>
        public static bool Question(string strFormat, params object[] args)
        {
            return Question(string.Format(strFormat, args));
        }

        /// <summary>Shows the exception's message as an error.</summary>
        public static void ExceptionInfo(Exception ex)
        {
            Error(ex.Message);
        }
    }
}
