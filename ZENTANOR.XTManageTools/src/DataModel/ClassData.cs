/*
 * Maps one row of the Proj_Class_Tb table onto an ActiveRecord entity, with a nested Properties
 * class of matching column-name constants. Besides the mapped path, CreateClassData builds an
 * instance by hand from a System.Data.DataRow, copying each column into its property. In that path
 * a NULL numeric column becomes 0, a NULL text column becomes an empty string, and a NULL date
 * stays null, so an object built this way can differ from one loaded through the mapper.
 * ChildCount is the only property with no column behind it and is never filled by either path.
 */
using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTManageTools.DataModel
{    
    /// <summary>
    /// The table name here, plus each property's column attribute, defines how the mapper persists
    /// this entity.
    /// </summary>
    [ActiveRecord("Proj_Class_Tb")]
    public class ClassData : ZentanorRecordBase<ClassData>
    {
        /// <summary>
        /// An assigned key: Class_ID must be set by the caller before saving, because nothing
        /// generates it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "Class_ID")]
        public string Class_ID { get; set; } 
        [Property("SuperID")]
        public string SuperID { get; set; } 
        [Property("LevelID")]
        public string LevelID { get; set; } 
        [Property("FirstClassID")]
        public string FirstClassID { get; set; } 
        [Property("ClassName")]
        public string ClassName { get; set; } 
        [Property("FileCount")]
        public Int32? FileCount { get; set; } 
        [Property("ChildFlag")]
        public Int32? ChildFlag { get; set; }
        /// <summary>
        /// Not mapped to a column and not set in CreateClassData, so it stays 0 until some caller
        /// assigns it.
        /// </summary>
        public int ChildCount { get; set; }
        [Property("Version")]
        public Int32? Version { get; set; }
        [Property("BasicType")]
        public Int32? BasicType { get; set; }
        [Property("IsArch")]
        public Int32? IsArch { get; set; }
        [Property("CheckOutUsrID")]
        public string CheckOutUsrID { get; set; }
        /// <summary>
        /// Unlike ArchivesData, the dates here are typed DateTime?, so CreateClassData must parse
        /// them from the row.
        /// </summary>
        [Property("CheckOutDate")]
        public DateTime? CheckOutDate { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }
        [Property("DataOrder")]
        public Int32? DataOrder { get; set; }
        [Property("ProjCode")]
        public string ProjCode { get; set; }
        [Property("Picture_ID")]
        public string Picture_ID { get; set; }
        [Property("Type_ID")]
        public string Type_ID { get; set; }
        [Property("TypeName")]
        public string TypeName { get; set; }
        [Property("OperUsrID")]
        public string OperUsrID { get; set; }
        [Property("OperDate")]
        public DateTime? OperDate { get; set; }
        [Property("IsDelete")]
        public Int32? IsDelete { get; set; }
        [Property("DeleteUsrID")]
        public string DeleteUsrID { get; set; }
        [Property("IsPass")]
        public Int32? IsPass { get; set; }
        [Property("PassUsrID")]
        public string PassUsrID { get; set; }
        [Property("IsInRes")]
        public Int32? IsInRes { get; set; }
        [Property("Remark")]
        public string Remark { get; set; }
        [Property("ClassPath")]
        public string ClassPath { get; set; }
        [Property("Package_ID")]
        public string Package_ID { get; set; }
        [Property("TNode_ID")]
        public string TNode_ID { get; set; }
        [Property("Spec_ID")]
        public string Spec_ID { get; set; }
        [Property("Phase_ID")]
        public string Phase_ID { get; set; }
        
        /// <summary>
        /// Reads every mapped column by name from the row. If any of those columns is missing from
        /// the row's table, the DataRow indexer throws ArgumentException, so the row's columns must
        /// match these names. The result is a fresh object that has not been saved or loaded
        /// through the mapper.
        /// </summary>
        public static ClassData CreateClassData(System.Data.DataRow dr)
        {
            ClassData classData = new ClassData();

             // ToString on a DBNull value gives an empty string, so after this method every string
             // property is "" rather than null when its column was NULL.
             classData.Class_ID = dr["Class_ID"].ToString();
             classData.SuperID = dr["SuperID"].ToString();
             classData.LevelID = dr["LevelID"].ToString();
             classData.FirstClassID = dr["FirstClassID"].ToString();
             classData.ClassName = dr["ClassName"].ToString();
             // Convert.ToInt32 throws InvalidCastException on DBNull, so NULL is tested first and
             // replaced by 0; for example a NULL FileCount gives 0 and a stored 12 gives 12, which
             // means these nullable properties are never null after this method.
             classData.FileCount = dr["FileCount"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["FileCount"]);
             classData.ChildFlag = dr["ChildFlag"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["ChildFlag"]);
             classData.Version = dr["Version"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["Version"]);
             classData.BasicType = dr["BasicType"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["BasicType"]);
             classData.IsArch = dr["IsArch"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsArch"]);
             classData.CheckOutUsrID = dr["CheckOutUsrID"].ToString();
             // DBNull turns into an empty string, so this length test skips NULL and leaves
             // CheckOutDate null; a non-empty string that is not a valid date still reaches
             // Convert.ToDateTime and throws FormatException.
             if(dr["CheckOutDate"].ToString().Length > 0)
                 classData.CheckOutDate = Convert.ToDateTime(dr["CheckOutDate"]);
             classData.Proj_ID = dr["Proj_ID"].ToString();
             classData.DataOrder = dr["DataOrder"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["DataOrder"]);
             classData.ProjCode = dr["ProjCode"].ToString();
             classData.Picture_ID = dr["Picture_ID"].ToString();
             classData.Type_ID = dr["Type_ID"].ToString();
             classData.TypeName = dr["TypeName"].ToString();
             classData.OperUsrID = dr["OperUsrID"].ToString();
             // Same guard as CheckOutDate: a NULL OperDate stays null instead of becoming a
             // default date.
             if(dr["OperDate"].ToString().Length > 0)
                 classData.OperDate = Convert.ToDateTime(dr["OperDate"]);
             classData.IsDelete = dr["IsDelete"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsDelete"]);
             classData.DeleteUsrID = dr["DeleteUsrID"].ToString();
             classData.IsPass = dr["IsPass"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsPass"]);
             classData.PassUsrID = dr["PassUsrID"].ToString();
             classData.IsInRes = dr["IsInRes"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsInRes"]);
             classData.Remark = dr["Remark"].ToString();
             classData.ClassPath = dr["ClassPath"].ToString();
             classData.Package_ID = dr["Package_ID"].ToString();
             classData.TNode_ID = dr["TNode_ID"].ToString();
             classData.Spec_ID = dr["Spec_ID"].ToString();
             classData.Phase_ID = dr["Phase_ID"].ToString();
             // ChildCount is not set here, so the returned object has ChildCount 0.
             return classData;
        }

        /// <summary>
        /// Each constant matches a column attribute above, so a renamed column needs both places
        /// changed; unlike the fields, these names mostly drop the underscore, for example ClassID
        /// for Class_ID.
        /// </summary>
        public static class Properties
        {
            public static readonly string ClassID = "Class_ID";
            public static readonly string SuperID = "SuperID";
            public static readonly string LevelID = "LevelID";
            public static readonly string FirstClassID = "FirstClassID";
            public static readonly string ClassName = "ClassName";
            public static readonly string FileCount = "FileCount";
            public static readonly string ChildFlag = "ChildFlag";
            public static readonly string Version = "Version";
            public static readonly string BasicType = "BasicType";
            public static readonly string IsArch = "IsArch";
            public static readonly string CheckOutUsrID = "CheckOutUsrID";
            public static readonly string CheckOutDate = "CheckOutDate";
            public static readonly string ProjID = "Proj_ID";
            public static readonly string DataOrder = "DataOrder";
            public static readonly string ProjCode = "ProjCode";
            public static readonly string PictureID = "Picture_ID";
            public static readonly string TypeID = "Type_ID";
            public static readonly string TypeName = "TypeName";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
            public static readonly string IsDelete = "IsDelete";
            public static readonly string DeleteUsrID = "DeleteUsrID";
            public static readonly string IsPass = "IsPass";
            public static readonly string PassUsrID = "PassUsrID";
            public static readonly string IsInRes = "IsInRes";
            public static readonly string Remark = "Remark";
            public static readonly string ClassPath = "ClassPath";
            public static readonly string PackageID = "Package_ID";
            public static readonly string TNodeID = "TNode_ID";
            public static readonly string Spec_ID = "Spec_ID";
            public static readonly string Phase_ID = "Phase_ID";

        }
    }
}
