/*
 * Adapts a list of DbClassData records to ICheckedListBoxData so a checked list can show each
 * class by name, toggle its IsShow flag and reorder it. CheckedListClass wraps each record in a
 * CheckedBoxClass and keeps a separate permutation, m_Order, which MoveUp and MoveDown edit.
 * Records' DataOrder values change only when Save writes that permutation back, and ReSet rebuilds
 * the permutation from them. Check marks, by contrast, write straight through to the record.
 */
using System.Collections.Generic;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 选择显示类别集合类
    /// </summary>
    public class CheckedListClass : ICheckedListBoxData
    {
        /// <summary>
        /// Holds the list the caller passed in; Save and ReSet index it by each record's original
        /// position.
        /// </summary>
        private List<DbClassData> m_Classes;
        /// <summary>
        /// Built once in construction order and never reordered; moves change only m_Order.
        /// </summary>
        private IList<ICheckedBoxData> m_Items = new List<ICheckedBoxData>();
        /// <summary>
        /// m_Order[i] is the original index of the record now shown at position i; it starts as 0,
        /// 1, ..., n-1.
        /// </summary>
        private List<int> m_Order = new List<int>();//顺序

        public CheckedListClass(List<DbClassData> dbClasses)
        {
            m_Classes = dbClasses;
            if (dbClasses != null)
            {
                for (int i = 0; i < dbClasses.Count; i++)
                {
                    DbClass layer = dbClasses[i];
                    // Any stored DataOrder is overwritten with the list position, so the starting
                    // order is always the identity.
                    layer.DataOrder = i;
                    m_Order.Add(layer.DataOrder);
                    this.m_Items.Add(new CheckedBoxClass(layer));
                }
            }
        }
        #region ICheckedListBoxData 成员
        /// <summary>
        /// 上升
        /// </summary>
        /// <param name="index"></param>
        public void MoveUp(int index)
        {
            if (m_Order != null)
            {
                // index must be at least 1 and below the count, or the List indexer throws.
                // Example: [0,1,2] with MoveUp(2) becomes [0,2,1].
                int t = m_Order[index];
                m_Order[index] = m_Order[index - 1];
                m_Order[index - 1] = t;
            }
        }
        /// <summary>
        /// 下降
        /// </summary>
        /// <param name="index"></param>
        public void MoveDown(int index)
        {
            if (m_Order != null)
            {
                // index must be below the count minus one, since index+1 is read.
                int t = m_Order[index];
                m_Order[index] = m_Order[index + 1];
                m_Order[index + 1] = t;
            }
        }

        public void Save()
        {
            if (m_Classes != null)
            {
                for (int i = 0; i < m_Order.Count; i++)
                {
                    // With m_Order [0,2,1], record 0 gets DataOrder 0, record 2 gets 1 and record
                    // 1 gets 2.
                    m_Classes[m_Order[i]].DataOrder = i;
                }
            }
        }

        public void Cancel()
        {
        }

        public void ReSet()
        {
            if (m_Classes != null)
            {
                for (int i = 0; i < m_Order.Count; i++)
                {
                    // Inverse of Save: DataOrder values 0,2,1 set m_Order[0]=0, m_Order[2]=1 and
                    // m_Order[1]=2, dropping moves not yet saved. DataOrder values must be a
                    // permutation of 0..n-1, or the indexer throws.
                    m_Order[m_Classes[i].DataOrder] = i;
                }
            }
        }

        public IList<ICheckedBoxData> Items
        {
            get
            {
                return this.m_Items;
            }
        }

        #endregion
    }

    /// <summary>
    /// 选择显示类别的check
    /// </summary>
    public class CheckedBoxClass : ICheckedBoxData
    {
        private DbClass m_DbClass;
        private string m_DisplayName;

        public CheckedBoxClass(DbClass dbClass)
        {
            m_DbClass = dbClass;
            // A null record gives an empty name; Checked then reads false and ignores writes.
            m_DisplayName = dbClass == null ? "" : dbClass.ClassName;
        }

        #region ICheckedBoxData 成员

        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
        }

        public bool Checked
        {
            get
            {
                bool check = false;
                if (m_DbClass != null)
                {
                    check = m_DbClass.IsShow;
                }
                return check;
            }

            set
            {
                if (m_DbClass != null)
                {
                    // Writes to the record at once, so check changes do not wait for Save.
                    m_DbClass.IsShow = value;
                }
            }
        }

        #endregion
    }

}
