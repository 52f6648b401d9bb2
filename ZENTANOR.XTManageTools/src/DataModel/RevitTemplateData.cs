/*
 * Maps one row of the Proj_RevitTemplate_Tb table to an object through Castle ActiveRecord, with
 * persistence operations inherited from ZentanorRecordBase. Each property is bound to the column
 * named in its attribute. The nested Properties class repeats those column names as strings for
 * code that needs a column name as text.
 */
using Castle.ActiveRecord;
using System;
using ZENTANOR.XTManage.Common;
using ZENTANOR.XTManage.Common.Methods;

namespace ZENTANOR.XTManageTools.DataModel
{
    [ActiveRecord("Proj_RevitTemplate_Tb")]
    public class RevitTemplateData : ZentanorRecordBase<RevitTemplateData>
    {
        #region 属性定义
        /// <summary>
        /// PrimaryKeyType.Assigned means ActiveRecord does not generate File_ID, so the caller must
        /// set it before the record is first saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "File_ID")]
        public string File_ID { get; set; }
        [Property("FileName")]
        public string FileName { get; set; }
        [Property("ShowName")]
        public string ShowName { get; set; }
        [Property("Alias")]
        public string Alias { get; set; }
        /// <summary>
        /// FileSize, OperDate and ThumbnailSize are nullable, so a row with no value in these
        /// columns maps to null rather than 0 or a default date.
        /// </summary>
        [Property("FileSize")]
        public Int64? FileSize { get; set; }
        [Property("Server_ID")]
        public string Server_ID { get; set; }
        /// <summary>
        /// Unlike the nullable columns, XType has no null state and reads as 0 on a newly built
        /// object until it is set.
        /// </summary>
        [Property("XType")]
        public int XType { get; set; }
        [Property("OperUsrID")]
        public string OperUsrID { get; set; }
        [Property("OperDate")]
        public DateTime? OperDate { get; set; }
        [Property("ThumbnailC")]
        public string ThumbnailC { get; set; }
        [Property("ThumbnailSize")]
        public int? ThumbnailSize { get; set; }
        [Property("ThumbServerID")]
        public string ThumbServerID { get; set; }
        [Property("Remark")]
        public string Remark { get; set; }
        [Property("Spec_ID")]
        public string Spec_ID { get; set; }

        #endregion
        /// <summary>
        /// ActiveRecord builds objects from rows through a parameterless constructor, so this one
        /// must stay.
        /// </summary>
        public RevitTemplateData() { }

        #region 属性名称定义
        /// <summary>
        /// Each string here must equal the column text in the matching attribute above. Some names
        /// drop the underscore (FileID for File_ID, ServerID for Server_ID, SpecID for Spec_ID), so
        /// renaming a column means editing both places.
        /// </summary>
        public static class Properties
        {
            public static readonly string FileID = "File_ID";
            public static readonly string FileName = "FileName";
            public static readonly string ShowName = "ShowName";
            public static readonly string Alias = "Alias";
            public static readonly string FileSize = "FileSize";
            public static readonly string ServerID = "Server_ID";
            public static readonly string XType = "XType";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
            public static readonly string ThumbnailC = "ThumbnailC";
            public static readonly string ThumbnailSize = "ThumbnailSize";
            public static readonly string ThumbServerID = "ThumbServerID";
            public static readonly string Remark = "Remark";
            public static readonly string SpecID = "Spec_ID";
        }
        #endregion
    }
}
