/*
 * Maps rows of Rfa_Family_Tb to FamilyData objects through Castle ActiveRecord. Unlike
 * ClassDbData, every int and DateTime column here is non-nullable, so an unset value is saved as 0
 * or DateTime.MinValue rather than NULL, and no Properties name list is defined.
 */
using System; 
using System.Web; 
 
using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [ActiveRecord("Rfa_Family_Tb")]
    public class FamilyData : ZentanorRecordBase<FamilyData>
    {
        /// <summary>
        /// Assigned key: Family_ID is a varchar that the database does not generate, so set it
        /// before a new row is saved.
        /// </summary>
        [PrimaryKeyAttribute(PrimaryKeyType.Assigned,Column="Family_ID")]
        public string Family_ID { get; set; }

        [PropertyAttribute("FamilyName")]
        public string FamilyName { get; set; }

        [PropertyAttribute("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Class_ID is a plain string sharing the column name of ClassDbData's key; no association
        /// is mapped, so loading that class row is a separate query.
        /// </summary>
        [PropertyAttribute("Class_ID")]
        public string Class_ID { get; set; }

        [PropertyAttribute("Version")]
        public string Version { get; set; }

        [PropertyAttribute("InCategory")]
        public int InCategory { get; set; }

        [PropertyAttribute("TypeNameRegex")]
        public string TypeNameRegex { get; set; }

        [PropertyAttribute("IsShow")]
        public int IsShow { get; set; }

        [PropertyAttribute("IsDefault")]
        public int IsDefault { get; set; }

        [PropertyAttribute("DataOrder")]
        public int DataOrder { get; set; }

        [PropertyAttribute("Spec_ID")]
        public string Spec_ID { get; set; }

        [PropertyAttribute("OperUsrID")]
        public string OperUsrID { get; set; }

        [PropertyAttribute("OperDate")]
        public DateTime OperDate { get; set; }

        /// <summary>
        /// The change columns here are UpdateUsrID and UpdateDate, where ClassDbData uses
        /// ModifyUsrID and ModifyDate.
        /// </summary>
        [PropertyAttribute("UpdateUsrID")]
        public string UpdateUsrID { get; set; }

        [PropertyAttribute("UpdateDate")]
        public DateTime UpdateDate { get; set; }

        [PropertyAttribute("Remark")]
        public string Remark { get; set; }
    }

}
