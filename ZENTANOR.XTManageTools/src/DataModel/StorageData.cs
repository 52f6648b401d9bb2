/*
 * Maps one row of Proj_Storage_Tb, a project's storage area, through Castle ActiveRecord. Proj_ID
 * ties it to a project, Server_ID names the server that holds the files, and SubPath is the folder
 * below that server. OpenRevitProject loads a row by the project's Storage_ID and joins SubPath
 * onto the server's path or share name to locate a Revit file.
 */
using System;
using ZENTANOR.XTManage.Common;
using Castle.ActiveRecord;

namespace ZENTANOR.XTManageTools.DataModel
{
    /// <summary>
    /// 工程项目存储区
    /// </summary>
    [ActiveRecord("Proj_Storage_Tb")]
    public class StorageData : ZentanorRecordBase<StorageData>
    {
        #region 属性定义
        /// <summary>
        /// The key is assigned, not generated, so Storage_ID must be set before the first save.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "Storage_ID")]
        public string Storage_ID { get; set; }
        [Property("MaxSize")]
        public Int64? MaxSize { get; set; }
        /// <summary>
        /// Callers join SubPath into file paths without trimming or normalising it, so its leading
        /// and trailing separators carry straight into the final path.
        /// </summary>
        [Property("SubPath")]
        public string SubPath { get; set; }
        [Property("Server_ID")]
        public string Server_ID { get; set; }
        [Property("Status")]
        public string Status { get; set; }
        [Property("OperUsrID")]
        public string OperUsrID { get; set; }
        [Property("OperDate")]
        public DateTime? OperDate { get; set; }
        [Property("Remark")]
        public string Remark { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// ActiveRecord needs this parameterless constructor to build objects from rows.
        /// </summary>
        public StorageData() { }
        #endregion

        #region 属性名称定义
        /// <summary>
        /// These strings must match the column names in the attributes above; StorageID, ServerID
        /// and ProjID drop the underscore used by the column names.
        /// </summary>
        public static class Properties
        {
            public static readonly string StorageID = "Storage_ID";
            public static readonly string MaxSize = "MaxSize";
            public static readonly string SubPath = "SubPath";
            public static readonly string ServerID = "Server_ID";
            public static readonly string Status = "Status";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
            public static readonly string Remark = "Remark";
            public static readonly string ProjID = "Proj_ID";
        }
        #endregion
    }
}
