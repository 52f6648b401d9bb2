/*
 * Maps each row of Rfa_Class_Tb to a ClassDbData object through Castle ActiveRecord, so loading,
 * saving and deleting rows go through the methods inherited via ZentanorRecordBase<ClassDbData>.
 * Each mapped property reads and writes the column named in its attribute, which here is always
 * its own name. The nested Properties class holds those names as strings for building query
 * conditions, so a caller can name a property without typing the literal by hand.
 */
using System; 
using System.Web; 
  
using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [ActiveRecord("Rfa_Class_Tb")]
    public class ClassDbData:ZentanorRecordBase<ClassDbData>
    {
        /// <summary>
        /// Assigned key: Class_ID is a varchar that the database does not generate, so set it before
        /// a new row is saved.
        /// </summary>
        [PrimaryKeyAttribute(PrimaryKeyType.Assigned,Column="Class_ID")]
        public string Class_ID { get; set; }

        [PropertyAttribute("ClassName")]
        public string ClassName { get; set; }

        [PropertyAttribute("LevelID")]
        public string LevelID { get; set; }

        /// <summary>
        /// SuperID is kept as a plain string, and no Parent or Childs association is mapped here as
        /// it is in StdClassData, so any lookup of the row it refers to is a separate query.
        /// </summary>
        [PropertyAttribute("SuperID")]
        public string SuperID { get; set; }

        /// <summary>
        /// ZentanorCategory and InCategory are non-nullable and default to 0. The other int columns
        /// are nullable.
        /// </summary>
        [PropertyAttribute("ZentanorCategory")]
        public int ZentanorCategory { get; set; }

        [PropertyAttribute("InCategory")]
        public int InCategory { get; set; }

        /// <summary>
        /// Nullable columns map null to SQL NULL, so an unset IsShow, IsDefault or DataOrder is
        /// saved as NULL rather than 0.
        /// </summary>
        [PropertyAttribute("IsShow")]
        public int? IsShow { get; set; }

        [PropertyAttribute("IsDefault")]
        public int? IsDefault { get; set; }

        [PropertyAttribute("DataOrder")]
        public int? DataOrder { get; set; }

        [PropertyAttribute("Spec_ID")]
        public string Spec_ID { get; set; }

        [PropertyAttribute("OperUsrID")]
        public string OperUsrID { get; set; }

        [PropertyAttribute("OperDate")]
        public DateTime? OperDate { get; set; }

        [PropertyAttribute("ModifyUsrID")]
        public string ModifyUsrID { get; set; }

        [PropertyAttribute("ModifyDate")]
        public DateTime? ModifyDate { get; set; }

        [PropertyAttribute("Remark")]
        public string Remark { get; set; }

        #region ActiveRecord 字段属性名常量(用于Where条件约束)定义
        /// <summary>
        /// Each value equals the mapped property name, which is also the column name, so renaming a
        /// property needs the matching string changed too; ClassID and SpecID keep the underscore
        /// only in their values.
        /// </summary>
        public static class Properties
        {
            public static readonly string ClassID = "Class_ID";
            public static readonly string ClassName = "ClassName";
            public static readonly string LevelID = "LevelID";
            public static readonly string SuperID = "SuperID";
            public static readonly string ZentanorCategory = "ZentanorCategory";
            public static readonly string InCategory = "InCategory";
            public static readonly string IsShow = "IsShow";
            public static readonly string IsDefault = "IsDefault";
            public static readonly string DataOrder = "DataOrder";
            public static readonly string SpecID = "Spec_ID";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
            public static readonly string ModifyUsrID = "ModifyUsrID";
            public static readonly string ModifyDate = "ModifyDate";
            public static readonly string Remark = "Remark";
        }
        #endregion

    }
}
