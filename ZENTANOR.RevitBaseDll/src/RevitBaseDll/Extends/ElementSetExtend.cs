/*
 * Converts Revit element collections into lists of their ids, skipping null elements, for an
 * ElementSet or any Element sequence.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ElementSetExtend
    {
        /// <summary>
        /// 获取对象中的数据更新到Ids中
        /// </summary>
        /// <param name="set"></param>
        public static IList<ElementId> ToElementIds(this ElementSet set)
        {
            List<ElementId> list = new List<ElementId>();
            foreach (Element ele in set)
            {
                if (ele != null)
                {
                    list.Add(ele.Id);
                }
            }

            // The result is an array, so callers get a fixed-size IList whose Add throws, unlike
            // the List from the other overload.
            return list.ToArray();
        }

        /// <summary>
        /// 构件列表的Id
        /// </summary>
        public static IList<ElementId> ToElementIds(this IEnumerable<Element> elements)
        {
            // A null sequence throws ArgumentNullException from Where.
            return elements.Where(e => e != null).Select(e => e.Id).ToList();
        }
    }
}
