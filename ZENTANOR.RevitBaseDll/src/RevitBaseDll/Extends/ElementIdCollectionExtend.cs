using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Ids to elements in the current command's document.
    /// </summary>
    public static class ElementIdCollectionExtend
    {
        /// <summary>
        /// The elements of the ids that are of type T, in the ids' order; other ids are left out.
        /// </summary>
        public static List<T> ToElements<T>(this ICollection<ElementId> ids) where T : Element
        {
            var doc = ExternalDataWrapper.Current.Doc;
            var list = new List<T>();
            foreach (ElementId id in ids)
            {
                T element = doc.GetElement(id) as T;
                if (element != null)
                {
                    list.Add(element);
                }
            }
            return list;
        }
    }
}
