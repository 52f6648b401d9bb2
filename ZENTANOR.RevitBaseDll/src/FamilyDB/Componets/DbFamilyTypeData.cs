/*
 * Extends the family type record with an operator ID and an operation time, and rewrites any
 * non-empty time text into the "yyyy-MM-dd HH:mm:ss" form when it is assigned.
 */
using System;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary> 一个族参数数据。 </summary>
    public class DbFamilyTypeData : DbFamilyType
    {
        private string m_OperDate;

        /// <summary> 操作人。 </summary>
        public string OperUsrID { get; set; }

        /// <summary> 操作时间。 </summary>
        public string OperDate
        {
            get => m_OperDate;
            set
            {
                if (value != null && value.Length > 0)
                {
                    // Text that Convert.ToDateTime cannot parse throws here, and the previous
                    // value is kept.
                    m_OperDate = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // Null and empty input both clear the stored time to null.
                    m_OperDate = null;
                }
            }
        }
    }
}
