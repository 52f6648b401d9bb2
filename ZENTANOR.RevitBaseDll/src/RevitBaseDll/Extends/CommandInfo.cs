/*
 * Holds a command text together with the local time at which the instance was created; the
 * constructors set both values and nothing outside can change them.
 */
using System;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class CommandInfo
    {
        public CommandInfo()
        {
            CommandText = string.Empty;
            OperDate = DateTime.Now;
        }
        public CommandInfo(string strCmdText)
        {
            CommandText = strCmdText;
            OperDate = DateTime.Now;
        }

        public string CommandText { get; private set; }
        public DateTime OperDate { get; private set; }
    }
}
