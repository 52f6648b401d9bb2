using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 文档中的构件类型
    /// </summary>
    public static class DocumentTypeExtend
    {
        /// <summary>
        /// 某类别的全部构件类型
        /// </summary>
        public static List<ElementType> FilterElementTypes(this Document doc, BuiltInCategory category)
        {
            return doc.FilterElements(category, true).OfType<ElementType>().ToList();
        }

        /// <summary>
        /// 某类别的全部族类型
        /// </summary>
        public static List<FamilySymbol> GetFamilySymbols(this Document doc, BuiltInCategory category)
        {
            return doc.FilterElements(category, true).OfType<FamilySymbol>().ToList();
        }
    }
}
