using System;
using System.Data;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Maps Proj_Class_Tb: a folder of a project's tree (a project's root folder has an empty
    /// SuperID). ChildCount and Permission are not stored: ChildCount is counted by the caller,
    /// Permission is the logged-in user's right on the folder when it was loaded with it.
    /// </summary>
    [ActiveRecord("Proj_Class_Tb")]
    public class ClassData : ZentanorRecordBase<ClassData>
    {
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
        public int? FileCount { get; set; }
        [Property("ChildFlag")]
        public int? ChildFlag { get; set; }
        public int ChildCount { get; set; }
        [Property("Version")]
        public int? Version { get; set; }
        [Property("BasicType")]
        public int? BasicType { get; set; }
        [Property("IsArch")]
        public int? IsArch { get; set; }
        [Property("CheckOutUsrID")]
        public string CheckOutUsrID { get; set; }
        [Property("CheckOutDate")]
        public DateTime? CheckOutDate { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }
        [Property("DataOrder")]
        public int? DataOrder { get; set; }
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
        public int? IsDelete { get; set; }
        [Property("DeleteUsrID")]
        public string DeleteUsrID { get; set; }
        [Property("IsPass")]
        public int? IsPass { get; set; }
        [Property("PassUsrID")]
        public string PassUsrID { get; set; }
        [Property("IsInRes")]
        public int? IsInRes { get; set; }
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

        public ClassPermData Permission { get; set; }

        /// <summary>
        /// Builds a folder from a query row with the Proj_Class_Tb columns. With
        /// <paramref name="isCreatePermission"/>, a row that carries the permission columns (IsALL,
        /// IsView, ...) also gives the folder the logged-in user's Permission; a row whose IsALL
        /// is null gives none.
        /// </summary>
        public static ClassData CreateClassData(DataRow dr, bool isCreatePermission)
        {
            ClassData classData = new ClassData();
            classData.Class_ID = dr["Class_ID"].ToString();
            classData.SuperID = dr["SuperID"].ToString();
            classData.LevelID = dr["LevelID"].ToString();
            classData.FirstClassID = dr["FirstClassID"].ToString();
            classData.ClassName = dr["ClassName"].ToString();
            classData.FileCount = dr["FileCount"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["FileCount"]);
            classData.ChildFlag = dr["ChildFlag"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["ChildFlag"]);
            classData.Version = dr["Version"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["Version"]);
            classData.BasicType = dr["BasicType"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["BasicType"]);
            classData.IsArch = dr["IsArch"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsArch"]);
            classData.CheckOutUsrID = dr["CheckOutUsrID"].ToString();
            if (dr["CheckOutDate"].ToString().Length > 0)
                classData.CheckOutDate = Convert.ToDateTime(dr["CheckOutDate"]);
            classData.Proj_ID = dr["Proj_ID"].ToString();
            classData.DataOrder = dr["DataOrder"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["DataOrder"]);
            classData.ProjCode = dr["ProjCode"].ToString();
            classData.Picture_ID = dr["Picture_ID"].ToString();
            classData.Type_ID = dr["Type_ID"].ToString();
            classData.TypeName = dr["TypeName"].ToString();
            classData.OperUsrID = dr["OperUsrID"].ToString();
            if (dr["OperDate"].ToString().Length > 0)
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
            if (isCreatePermission && dr["IsALL"].ToString().Length > 0)
            {
                ClassPermData per = new ClassPermData();
                per.Class_ID = classData.Class_ID;
                per.ObjectID = LoginUserInfo.LoginUserID;
                per.ClassArchName = classData.ClassName;
                per.ClassArchPath = classData.ClassPath;
                per.IsALL = dr["IsALL"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsALL"]);
                per.IsView = dr["IsView"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsView"]);
                per.IsNew = dr["IsNew"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsNew"]);
                per.IsModify = dr["IsModify"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsModify"]);
                per.IsDelete = dr["IsDelete"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsDelete"]);
                per.IsProperty = dr["IsProperty"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsProperty"]);
                per.IsDown = dr["IsDown"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsDown"]);
                per.IsShowPerm = dr["IsShowPerm"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["IsShowPerm"]);
                classData.Permission = per;
            }
            return classData;
        }

        /// <summary>
        /// The folder with the user's permission on it (null when the user has none), or null when
        /// no folder has this ID.
        /// </summary>
        public static ClassData LoadDataAndPermission(string strClassID, string strUsrID)
        {
            ClassData data = Get(strClassID);
            if (data != null)
            {
                data.Permission = ClassPermData.Get(new ClassPermDataKey() { Class_ID = strClassID, ObjectID = strUsrID });
            }
            return data;
        }

        public static class Properties
        {
            public static readonly string ClassID = "Class_ID";
            public static readonly string SuperID = "SuperID";
            public static readonly string ProjID = "Proj_ID";
        }
    }
}
