/*
 * Keeps a collection of Revit elements in which no two entries share an element Id. It does this
 * by overriding the Collection<Element> hooks, so Add, Insert and indexer assignment all silently
 * skip a duplicate instead of throwing.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 图元的非重复性集合
    /// </summary>
    public class ElementUnRepetitionSet : System.Collections.ObjectModel.Collection<Element>
    {
        /// <summary>
        /// 图元的非重复性集合
        /// </summary>
        public ElementUnRepetitionSet()
        {

        }

        /// <summary>
        /// 获取元素集合
        /// </summary>
        public Element[] Elements { get { return this.ToArray(); } }

        /// <summary>
        /// 判断是否存在相同的元素
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Contains(ElementId id)
        {
            // This is a linear scan, so each insertion costs time in proportion to the current
            // count.
            foreach (var item in this)
            {
                if (item.IsEqual(id.IntegerValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 尝试无重复添加元素
        /// </summary>
        /// <param name="item"></param>
        public void AddUnRepeat(Element item)
        {
            this.Add(item);
        }

        /// <summary>
        /// Add, Insert and AddUnRepeat all reach this override. An element whose Id is already
        /// present is dropped without an error, and Count stays the same.
        /// </summary>
        protected override void InsertItem(int index, Element item)
        {
            if (!Contains(item.Id))
            {
                base.InsertItem(index, item); 
            }
        }

        /// <summary>
        /// An out-of-range index is ignored here rather than throwing as the base Collection would.
        /// Assigning an element equal to one in another slot is skipped, while putting an equal
        /// element back into its own slot is allowed.
        /// </summary>
        protected override void SetItem(int index, Element item)
        {
            if (index >= 0 && index < this.Count)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (i != index && this[i].IsEqual(item))
                    {
                        return;
                    }
                }
                base.SetItem(index, item);
            }
        }
    }
}
