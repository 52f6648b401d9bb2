/*
 * Maps one row of the Proj_Archives_Tb table onto an ActiveRecord entity, with one
 * attribute-tagged property per column. Numeric columns are nullable, so a database NULL stays
 * null rather than becoming zero, while the date-like columns are kept as plain strings with no
 * parsing here. ArchTypeEnum is computed from the stored ArchType value and is not persisted. The
 * nested Properties class repeats each column name as a string constant, so code can refer to a
 * column by name without retyping the literal.
 */
using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTManageTools.DataModel
{    
    /// <summary>
    /// The table name in this attribute, together with each property's column attribute, is what
    /// the ActiveRecord mapping uses to read and write this entity.
    /// </summary>
    [ActiveRecord("Proj_Archives_Tb")]
    public class ArchivesData : ZentanorRecordBase<ArchivesData>
    {
        /// <summary>
        /// PrimaryKeyType.Assigned means the key is not generated by the database or the mapper, so
        /// Arch_ID must be filled in before the record is first saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "Arch_ID")]
        public string Arch_ID { get; set; } 
        [Property("Class_ID")]
        public string Class_ID { get; set; } 
        [Property("ArchName")]
        public string ArchName { get; set; } 
        [Property("ShowName")]
        public string ShowName { get; set; } 
        [Property("Alias")]
        public string Alias { get; set; } 
        /// <summary>
        /// Nullable so that a NULL size in the table is kept distinct from a real size of zero.
        /// </summary>
        [Property("FileSize")]
        public Int64? FileSize { get; set; } 
        [Property("Storage_ID")]
        public string Storage_ID { get; set; } 
        [Property("Version")]
        public Int32? Version { get; set; }
        [Property("Proj_ID")]
        public string Proj_ID { get; set; }
        [Property("ThumbnailC")]
        public string ThumbnailC { get; set; } 
        [Property("ThumbnailSize")]
        public Int64? ThumbnailSize { get; set; } 
        [Property("ThumbStorage_ID")]
        public string ThumbStorage_ID { get; set; }
        [Property("Type_ID")]
        public string Type_ID { get; set; }
        [Property("TypeName")]
        public string TypeName { get; set; } 
        [Property("OperUsrID")]
        public string OperUsrID { get; set; } 
        /// <summary>
        /// Held as a string, not a DateTime, so whatever text the column holds is passed through
        /// unchanged and any date parsing is left to the caller.
        /// </summary>
        [Property("OperDate")]
        public string OperDate { get; set; } 
        [Property("ModifyUsrID")]
        public string ModifyUsrID { get; set; } 
        [Property("ModifyDate")]
        public string ModifyDate { get; set; }
        [Property("ClassPath")]
        public string ClassPath { get; set; }
        [Property("Package_ID")]
        public string Package_ID { get; set; }
        [Property("TNode_ID")]
        public string TNode_ID { get; set; }
        [Property("Status")]
        public Int32? Status { get; set; }
        [Property("ArchType")]
        public Int32? ArchType { get; set; }
        /// <summary>
        /// Has no Property attribute, so it is read-only, computed on each access and never written
        /// to the table; change ArchType to change it.
        /// </summary>
        public ArchTypes ArchTypeEnum
        {
            get
            {
                // A null ArchType maps to ArchTypes.Other; any other number is cast directly, so a
                // value with no matching enum member still comes back as that raw number rather
                // than as Other.
                if(!ArchType.HasValue)
                    return ArchTypes.Other;
                else
                    return (ArchTypes)ArchType.Value;
            }
        }
        [Property("CheckInDetails")]
        public string CheckInDetails { get; set; }
        [Property("CheckOutUsrID")]
        public string CheckOutUsrID { get; set; }
        [Property("CheckOutDate")]
        public string CheckOutDate { get; set; }
        [Property("Spec_ID")]
        public string Spec_ID { get; set; } 
        [Property("Phase_ID")]
        public string Phase_ID { get; set; }

        /// <summary>
        /// Each constant equals the column name in the matching attribute above, so renaming a
        /// column means changing both the attribute and the constant here.
        /// </summary>
        public static class Properties
        {
            public static readonly string ArchID = "Arch_ID";
            public static readonly string ClassID = "Class_ID";
            public static readonly string ArchName = "ArchName";
            public static readonly string ShowName = "ShowName";
            public static readonly string Alias = "Alias";
            public static readonly string FileSize = "FileSize";
            public static readonly string StorageID = "Storage_ID";
            public static readonly string Version = "Version";
            public static readonly string ProjID = "Proj_ID";
            public static readonly string ThumbnailC = "ThumbnailC";
            public static readonly string ThumbnailSize = "ThumbnailSize";
            public static readonly string ThumbStorageID = "ThumbStorage_ID";
            public static readonly string TypeID = "Type_ID";
            public static readonly string TypeName = "TypeName";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string OperDate = "OperDate";
            public static readonly string ModifyUsrID = "ModifyUsrID";
            public static readonly string ModifyDate = "ModifyDate";
            public static readonly string ClassPath = "ClassPath";
            /// <summary>
            /// Some constant names drop the underscore (ArchID, StorageID) and others keep it
            /// (Package_ID, TNode_ID); in every case the value is the exact column name.
            /// </summary>
            public static readonly string Package_ID = "Package_ID";
            public static readonly string TNode_ID = "TNode_ID";
            public static readonly string Status = "Status";
            public static readonly string ArchType = "ArchType";
            public static readonly string CheckInDetails = "CheckInDetails";
            public static readonly string CheckOutUsrID = "CheckOutUsrID";
            public static readonly string CheckOutDate = "CheckOutDate";
            public static readonly string Spec_ID = "Spec_ID";
            public static readonly string Phase_ID = "Phase_ID";
        }
    }
}
