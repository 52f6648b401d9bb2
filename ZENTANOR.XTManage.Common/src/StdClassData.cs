/*
 * Maps rows of Std_Class_Tb into a tree of StdClassData objects, where SuperID holds the parent
 * row's Class_ID. The SuperID string is what gets written; Parent reads the same column with
 * Insert and Update off, is loaded together with the row, and stays null when no parent row is
 * found. Childs and Familys load on first access, so the session that loaded the object must still
 * be open. The class extends the non-generic ZentanorRecordBaseSQLite, so queries go through its
 * generic helpers such as FindAll<StdClassData>().
 */
using System; 
using System.Web; 
using System.Collections;
using System.Collections.Generic;

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
    [ActiveRecord("Std_Class_Tb")]
    public class StdClassData : ZentanorRecordBaseSQLite
    {
        /// <summary>
        /// Assigned key: Class_ID is a varchar that the database does not generate, so set it before
        /// a new row is saved.
        /// </summary>
        [PrimaryKeyAttribute(PrimaryKeyType.Assigned, Column = "Class_ID")]
        public string Class_ID { get; set; }

        [PropertyAttribute("ClassName")]
        public string ClassName { get; set; }

        [PropertyAttribute("LevelID")]
        public string LevelID { get; set; }

        [PropertyAttribute("SuperID")]
        public string SuperID { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        [BelongsTo(Insert = false,
            Update = false,
            Column="SuperID", 
            NotNull = false,
            Lazy = FetchWhen.Immediate, 
            NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public StdClassData Parent { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        [HasMany(ColumnKey = "SuperID", Lazy = true,
         NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public IList<StdClassData> Childs { get; set; }

        /// <summary>
        /// Rows come from Std_Family_Tb, matched on their Class_ID column to this row's key.
        /// </summary>
        [HasMany(Table="Std_Family_Tb",MapType=typeof(StdFamilyData),ColumnKey = "Class_ID", Lazy = true,NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public IList<StdFamilyData> Familys { get; set; }

        /// <summary>
        /// All int columns here are nullable, unlike ZentanorCategory and InCategory in
        /// ClassDbData.
        /// </summary>
        [PropertyAttribute("ZentanorCategory")]
        public int? ZentanorCategory { get; set; }

        [PropertyAttribute("InCategory")]
        public int? InCategory { get; set; }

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

    }
}
