/*
 * Holds a validity flag and a value of any type, both set by the constructor and read-only outside
 * the class.
 */
using System;

namespace ZENTANOR.DotNetDll.Configration
{
    public class CtrlDataResult
    {
        public CtrlDataResult(bool isInvalid, Object value)
        {
            IsInvalid = isInvalid;
            Value = value;
        }

        public bool IsInvalid { get; private set; }
        public Object Value { get; private set; }
    }
}
