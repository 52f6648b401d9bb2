using System;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary> 一个族参数定义数据，带操作记录。 </summary>
    public class DbFamilyParamDefData : DbFamilyParamDef
    {
        private string m_OperDate;
        private string m_UpdateDate;

        /// <summary> 操作人。 </summary>
        public string OperUsrID { get; set; }

        /// <summary> 操作时间，保存为"yyyy-MM-dd HH:mm:ss"，空为null。 </summary>
        public string OperDate
        {
            get { return m_OperDate; }
            set { m_OperDate = (value != null && value.Length > 0) ? Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss") : null; }
        }

        /// <summary> 更新人。 </summary>
        public string UpdateUsrID { get; set; }

        /// <summary> 更新时间，规则同OperDate。 </summary>
        public string UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = (value != null && value.Length > 0) ? Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss") : null; }
        }
    }
}
