/*
 * Extends the base family-type parameter value with a remark, creator and updater IDs, and two
 * timestamps. Both timestamp setters rewrite whatever date text they receive into one fixed
 * format, so stored values compare and print the same way.
 */
using System;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    public class DbFamilyTypeParamVData:DbFamilyTypeParamV
    {
        /// <summary>
        /// 族类型参数值备注
        /// </summary>
        public string Remark{ set; get; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperUsrID { set; get; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate
        {
            // Any text Convert.ToDateTime can parse is stored as "yyyy-MM-dd HH:mm:ss" in 24-hour
            // time. Null or empty input is stored as null, and text that cannot be parsed throws a
            // FormatException.
            set
            {
                if (value != null && value.Length > 0)
                    m_OperDate = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                else
                    m_OperDate = null;
            }
            get
            {
                return m_OperDate;
            }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string UpdateUsrID { set; get; }
        /// <summary>
        /// 更新日期
        /// </summary>
        public string UpdateDate 
        {
            // Same handling as OperDate: non-empty text is parsed and reformatted, and null or
            // empty input is stored as null.
            set 
            {
                if (value != null && value.Length > 0)
                    m_UpdateDate = Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
                else
                    m_UpdateDate = null;
            }
            get
            {
                return m_UpdateDate;
            }
        }

       
        /// <summary>
        /// 复制一份DbFamilyTypeParamVData
        /// </summary>
        /// <returns></returns>
        public override  Object Clone()
        {
            // Builds a new instance and assigns it the base parameter fields, including Definition
            // and both the typed and string forms of the stored value.
            return new DbFamilyTypeParamVData { ParamDef_ID = ParamDef_ID, FamilyType_ID = FamilyType_ID, HasValue = HasValue, StorageType = StorageType, StorageValue = StorageValue, StorageValueString = StorageValueString, Definition=Definition };

        }
        #region 属性相关变量
        private string m_OperDate;
        private string m_UpdateDate;

        #endregion
    }
}
