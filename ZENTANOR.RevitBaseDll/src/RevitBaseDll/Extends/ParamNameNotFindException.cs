/*
 * Exception that records the name of a parameter that was not found. Its message stays the base
 * default.
 */
using System;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 当参数不能找到的时候
    /// </summary>
    public class ParamNameNotFindException : Exception
    {
        public ParamNameNotFindException(string strParamName)
        {
            this.ParamName = strParamName;
        }

        public string ParamName { get; private set; }
    }
}
