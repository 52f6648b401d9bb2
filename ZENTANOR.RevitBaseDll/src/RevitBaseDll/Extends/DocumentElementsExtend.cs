using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 按Id批量获取图元
    /// </summary>
    public static class DocumentElementsExtend
    {
        /// <summary>
        /// The elements of the ids that are of type T, in the order of the ids; ids of other
        /// elements or of none are skipped.
        /// </summary>
        public static List<T> GetElementsT<T>(this Document doc, ICollection<ElementId> ids) where T : Element
        {
            return ids.Select(doc.GetElement).OfType<T>().ToList();
        }
    }
}
