/*
 * Holds MultiEditorItem objects and adds helpers for bulk adding, cutting the list from an index
 * onward, and sizing a label column. ItemMinLableWidth takes the largest MinLableWidth stored on
 * the items, while GetMaxLableWidth measures each label line with a Graphics and font and adds a
 * margin of 5.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 多部件编辑器编辑器项集合
    /// </summary>
    public class MultiEditorItemCollection : Collection<MultiEditorItem>
    {

        #region 构造

        public MultiEditorItemCollection() { }

        /// <summary>
        /// 按指定的 System.Collections.Generic.IEnumerable 复制类的构造函数
        /// </summary>
        /// <param name="items"></param>
        public MultiEditorItemCollection(IEnumerable<MultiEditorItem> items)
        {
            // Items go through Add one at a time; a null sequence throws before anything is added.
            foreach (MultiEditorItem item in items)
            {
                Add(item);
            }
        }
        #endregion

        public void AddRang(MultiEditorItem[] items)
        {
            foreach (MultiEditorItem item in items)
            {
                Add(item);
            }
        }

        public void RomoveSIndexToEIndex(int intIndex)
        {
            // Removes every item at intIndex or later. It walks backwards so removals do not shift
            // the indexes still to visit; an index of 0 empties the collection, and one at or past
            // Count removes nothing.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                if (i >= intIndex)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 取得当前项3上的最大Lable宽度
        /// </summary>
        public int ItemMinLableWidth
        {
            get {
                // Starts at 0, so an empty collection returns 0.
                int label_width = 0;
                foreach (var item in this)
                {
                    if(item.MinLableWidth>label_width)
                    { label_width = item.MinLableWidth; }
                }
                return label_width;
            }
        }

        /// <summary>
        /// 取得单前操作集合中的最宽的Lable宽度
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public int GetMaxLableWidth(Graphics g, Font font)
        {
            int Max = 0;
            foreach (var item in this)
            {
                string[] labs = item.Label.Split('\n');
                foreach (string txt in labs)
                {
                    SizeF sf = g.MeasureString(txt, font);
                    if (Math.Round(sf.Width, 0) > Max)
                    {
                        Max = (int)Math.Round(sf.Width, 0);
                    }
                }
            }
            return Max + 5;
        }

    }
}
