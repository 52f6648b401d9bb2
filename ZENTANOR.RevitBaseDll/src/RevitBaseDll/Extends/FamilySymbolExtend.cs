using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 族类型扩展：由族文件取得（必要时载入、复制）族类型
    /// </summary>
    public static class FamilySymbolExtend
    {
        /// <summary>
        /// 载入族文件（已载入则直接取用），取该名称的类型（没有时由第一个类型复制，名称为空取第一个），再设置类型参数
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Document doc, string familyFileName, BuiltInCategory category, string symbolName = null, Dictionary<string, object> parameters = null)
        {
            Family family = doc.LoadFamilyExt(familyFileName, category);
            if (family == null)
            {
                return null;
            }
            return family.GetFamilySymbol(symbolName, parameters);
        }

        /// <summary>
        /// 文档中某类别、族名与类型名的族类型（类型名为空取该族第一个类型），没有时为 null
        /// </summary>
        public static FamilySymbol GetFamilySymbol(this Document doc, BuiltInCategory category, string familyName, string symbolName)
        {
            return doc.FilterElements<FamilySymbol>().FirstOrDefault(s => s.Family != null && s.Family.Name == familyName && (string.IsNullOrEmpty(symbolName) || s.Name == symbolName)
                && (s.Family.FamilyCategory == null || s.Family.FamilyCategory.IsEqual(category)));
        }

        /// <summary>
        /// 载入族文件并取该名称的类型（没有时由第一个类型复制）
        /// </summary>
        public static FamilySymbol LoadFamilySymbolExt(this Document doc, string familyFileName, string symbolName)
        {
            return doc.GetFamilySymbol(familyFileName, BuiltInCategory.INVALID, symbolName);
        }

        /// <summary>
        /// 载入族文件并取该名称的类型（没有时由第一个类型复制）
        /// </summary>
        public static FamilySymbol LoadFamilySymbolExt(this Document doc, string familyFileName, BuiltInCategory category, string symbolName)
        {
            return doc.GetFamilySymbol(familyFileName, category, symbolName);
        }

        /// <summary>
        /// 载入族文件，取第一个类型并设置类型参数
        /// </summary>
        public static FamilySymbol LoadFamilySymbolExt(this Document doc, string familyFileName, BuiltInCategory category, Dictionary<string, object> parameters = null)
        {
            return doc.GetFamilySymbol(familyFileName, category, null, parameters);
        }

        /// <summary>
        /// 该名称的楼板边缘类型（没有时由文档中第一个楼板边缘类型复制），其轮廓为该轮廓族类型
        /// </summary>
        public static SlabEdgeType GetSlabEdgeType(this Document doc, string typeName, ElementId profileId)
        {
            List<SlabEdgeType> types = doc.FilterElements<SlabEdgeType>();
            SlabEdgeType type = types.FirstOrDefault(t => t.Name == typeName);
            if (type == null && types.Count > 0)
            {
                type = (SlabEdgeType)types[0].Duplicate(typeName);
            }
            if (type != null)
            {
                type.SetParameter(BuiltInParameter.SLAB_EDGE_PROFILE_PARAM, profileId);
            }
            return type;
        }
    }
}
