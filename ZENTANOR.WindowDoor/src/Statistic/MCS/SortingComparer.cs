/*
 * Orders key/value string pairs by key, then by value when the keys are equal. Each level is
 * ascending or descending as the matching schedule sort field says.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace ZENTANOR.WindowDoor.Statistic.MCS
{
    public class SortingComparer : IComparer<KeyValuePair<string, string>>
    {
        IList<ScheduleSortGroupField> m_Sorts;
        bool m_IsAscending0 = false;//是否为升序
        bool m_IsAscending1 = false;//是否为升序
        public SortingComparer( IList<ScheduleSortGroupField> sorts )
        {
            m_Sorts = sorts;
            // Unless there are exactly two sort fields, both levels fall back to ascending.
            if (m_Sorts == null || m_Sorts.Count != 2)
            {
                m_IsAscending0 = true;
                m_IsAscending1 = true;
                return;
            }
            m_IsAscending0 = m_Sorts[0].SortOrder == ScheduleSortOrder.Ascending;
            m_IsAscending1 = m_Sorts[1].SortOrder == ScheduleSortOrder.Ascending;

        }

        public int Compare( KeyValuePair<string, string> x, KeyValuePair<string, string> y )
        {
            int result = this.StringCompare( x.Key, y.Key );
            if (result == 0)
            {
                int result2 = this.StringCompare(x.Value, y.Value);
                if (m_IsAscending1)
                {
                    return result2;
                }
                else
                {
                    // Negating flips the order: values "b" and "a" compare as 1, so descending
                    // returns -1.
                    return -1 * result2;
                }
            }
            else
            {
                if (m_IsAscending0)
                {
                    return result;
                }
                else
                {
                    return -1 * result;
                }
            }
        }

        private int StringCompare( string first, string second )
        {
            // CompareTo is culture-sensitive, and a null first argument throws
            // NullReferenceException.
            return first.CompareTo( second );
        }
    }
}
