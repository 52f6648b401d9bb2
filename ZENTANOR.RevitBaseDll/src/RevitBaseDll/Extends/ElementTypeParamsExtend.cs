using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 类型参数赋值
    /// </summary>
    public static class ElementTypeParamsExtend
    {
        /// <summary>
        /// Sets the type's parameters named by the keys (missing or read-only ones are skipped),
        /// as FamilyInstanceCreate.ConfigSymbolParams does for a parameter set.
        /// </summary>
        public static void ConfigSymbolParams(this ElementType symbol, Dictionary<string, object> parameters)
        {
            NamedParamSet set = new NamedParamSet();
            foreach (KeyValuePair<string, object> kv in parameters)
            {
                set.Add(kv.Key, kv.Value);
            }
            FamilyInstanceCreate.ConfigSymbolParams(symbol, set);
        }
    }
}
