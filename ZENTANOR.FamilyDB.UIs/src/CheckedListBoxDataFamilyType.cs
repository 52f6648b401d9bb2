/*
 * Provides the ICheckedListBoxData view over a list of DbFamilyTypeData records, letting a checked
 * list show each family type by FamilyTypeName, switch its IsShow flag and change its display
 * order. CheckedListFamilyType wraps every record in a CheckedBoxFamilyType and tracks reordering
 * in a separate index list. MoveUp and MoveDown permute only that list, Save copies it into the
 * records' DataOrder, and ReSet rebuilds it from them. Toggling a check, unlike a move, changes
 * the record immediately.
 */
using System.Collections.Generic;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 选择显示族类型集合类
    /// </summary>
    public class CheckedListFamilyType : ICheckedListBoxData
    {
        /// <summary>
        /// Holds the caller's list itself; Save and ReSet address records by their original index.
        /// </summary>
        private List<DbFamilyTypeData> m_Familys;
        /// <summary>
        /// Filled once in the order of m_Familys; later moves never reorder it.
        /// </summary>
        private IList<ICheckedBoxData> m_Items = new List<ICheckedBoxData>();
        /// <summary>
        /// Entry i holds the original index of the record now at display position i, beginning as
        /// 0..n-1.
        /// </summary>
        private List<int> m_Order = new List<int>();//顺序

        public CheckedListFamilyType(List<DbFamilyTypeData> familys)
        {
            m_Familys = familys;
            if (m_Familys != null)
            {
                for (int i = 0; i < m_Familys.Count; i++)
                {
                    DbFamilyType layer = m_Familys[i];
                    // Any DataOrder already stored is replaced by the list index.
                    layer.DataOrder = i;
                    m_Order.Add(layer.DataOrder);
                    this.m_Items.Add(new CheckedBoxFamilyType(layer));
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
                // Valid for 1 through count-1; index 0 makes the List indexer throw. Example:
                // [0,1,2] with MoveUp(1) gives [1,0,2].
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
                // Valid for 0 through count-2, since index+1 is read.
                int t = m_Order[index];
                m_Order[index] = m_Order[index + 1];
                m_Order[index + 1] = t;
            }
        }

        public void Save()
        {
            if (m_Familys != null)
            {
                for (int i = 0; i < m_Order.Count; i++)
                {
                    // Example: m_Order [1,0,2] gives record 1 DataOrder 0, record 0 DataOrder 1
                    // and record 2 DataOrder 2.
                    m_Familys[m_Order[i]].DataOrder = i;
                }
            }
        }

        public void Cancel()
        {
        }

        public void ReSet()
        {
            if (m_Familys != null)
            {
                for (int i = 0; i < m_Order.Count; i++)
                {
                    // Rebuilds m_Order from the stored DataOrder values, discarding moves made
                    // since the last Save: DataOrder 1,0,2 yields m_Order [1,0,2]. The values must
                    // be a permutation of 0..n-1, or the indexer throws.
                    m_Order[m_Familys[i].DataOrder] = i;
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
    /// 选择显示族类型的check
    /// </summary>
    public class CheckedBoxFamilyType : ICheckedBoxData
    {
        private DbFamilyType m_DbFamilyType;
        private string m_DisplayName;

        public CheckedBoxFamilyType(DbFamilyType familyType)
        {
            m_DbFamilyType = familyType;
            // With no record the name is empty, Checked reports false and setting it does nothing.
            m_DisplayName = familyType == null ? "" : familyType.FamilyTypeName;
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
                if (m_DbFamilyType != null)
                {
                    check = m_DbFamilyType.IsShow;
                }
                return check;
            }

            set
            {
                if (m_DbFamilyType != null)
                {
                    // Takes effect on the record right away; Save is not needed for check marks.
                    m_DbFamilyType.IsShow = value;
                }
            }
        }

        #endregion
    }

}
