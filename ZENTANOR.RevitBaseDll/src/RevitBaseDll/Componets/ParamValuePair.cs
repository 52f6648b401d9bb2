/*
 * Holds an object together with its string form so both travel as one value. The parameterless
 * constructor leaves both null, and both properties can be set afterwards.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// 用于传递对象及其字符串描述
    /// </summary>
    public class ParamValuePair
    {
        public ParamValuePair()
        {
        }

        public ParamValuePair(object storageValue, string storageValueString)
        {
            StorageValue = storageValue;
            StorageValueString = storageValueString;
        }

        public object StorageValue { get; set; }
        public string StorageValueString { get; set; }
    }

}
