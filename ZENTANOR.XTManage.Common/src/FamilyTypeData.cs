using System; 
using System.Web; 

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    /// <summary>
    /// One type within a family, linked by Family_ID. Its parameter values are kept in
    /// FamilyTypeParamValueData under this FamilyType_ID.
    /// </summary>
    [ActiveRecord("Rfa_FamilyType_Tb")]
    public class FamilyTypeData:ZentanorRecordBase<FamilyTypeData>
    {
        /// <summary>
        /// Assigned key: FamilyType_ID is a varchar that the database does not generate, so set it
        /// before a new row is saved.
        /// </summary>
        [PrimaryKeyAttribute(PrimaryKeyType.Assigned,Column="FamilyType_ID")]
        public string FamilyType_ID { get; set; }

        [PropertyAttribute("FamilyTypeName")]
        public string FamilyTypeName { get; set; }

        [PropertyAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [PropertyAttribute("Family_ID")]
        public string Family_ID { get; set; }

        [PropertyAttribute("IsShow")]
        public int IsShow { get; set; }

        [PropertyAttribute("DataOrder")]
        public int DataOrder { get; set; }

        [PropertyAttribute("OperUsrID")]
        public string OperUsrID { get; set; }

        /// <summary>
        /// Non-nullable. Unset, it holds DateTime.MinValue.
        /// </summary>
        [PropertyAttribute("OperDate")]
        public DateTime OperDate { get; set; }
    }

}
