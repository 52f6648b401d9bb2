using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 文档中的墙与梁
    /// </summary>
    public static class DocumentWallBeamExtend
    {
        /// <summary>
        /// The walls of the document, then its beams (structural framing instances).
        /// </summary>
        public static List<Element> GetWallOrBeams(this Document doc)
        {
            List<Element> result = new List<Element>();
            result.AddRange(doc.FilterElements<Wall>());
            result.AddRange(doc.FilterElements(BuiltInCategory.OST_StructuralFraming).FindAll(e => e is FamilyInstance));
            return result;
        }
    }
}
