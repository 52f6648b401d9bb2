/*
 * Maps one row of the Proj_Project_Tb table to an object through Castle ActiveRecord, inheriting
 * its persistence operations from ZentanorRecordBase. Each public property wraps a private field
 * and carries an attribute naming its column, and ActiveRecord reads and writes rows through these
 * properties. Numeric and date columns use nullable types, so a NULL in the database can be held
 * as null rather than as 0 or a default date. The nested Properties class supplies the same names
 * as string constants for code that builds queries by property name.
 */
using System;
using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTManageTools.DataModel
{
    ///<summary>
    ///项目数据基础实体
    ///</summary>
    [ActiveRecord("Proj_Project_Tb")]
    public class ProjectData : ZentanorRecordBase<ProjectData>
    {
        /// <summary>
        /// "项目ID主键"
        /// </summary>
        private string projId;
        /// <summary>
        /// PrimaryKeyType.Assigned means no database or NHibernate generator fills this key, so the
        /// caller must set Proj_ID before the record is saved; otherwise the row would have no
        /// usable identifier.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "Proj_ID")]
        public string Proj_ID
        {
            // Accessors are plain field reads and writes with no validation or conversion, so any
            // string, including null or empty, passes straight through to the column.
            get { return projId; }
            set { projId = value; }
        }
        /// <summary>
        /// "项目类别ID,拆分的数据也有类别id"
        /// </summary>
        private string classId;
        [Property("Class_ID")]
        public string Class_ID
        {
            get { return classId; }
            set { classId = value; }
        }

        /// <summary>
        /// "项目中文名称"
        /// </summary>
        private string projName;
        [Property("ProjName")]
        public string ProjName
        {
            get { return projName; }
            set { projName = value; }
        }
        /// <summary>
        /// "项目编号"
        /// </summary>
        private string projCode;
        [Property("ProjCode")]
        public string ProjCode
        {
            get { return projCode; }
            set { projCode = value; }
        }
        /// <summary>
        ///  "项目年份"
        /// </summary>
        private Nullable<Int32> projYear;
        /// <summary>
        /// Nullable&lt;Int32&gt; lets a row whose ProjYear column is NULL load as null; code
        /// reading ProjYear.Value without checking HasValue throws InvalidOperationException for
        /// such rows.
        /// </summary>
        [Property("ProjYear")]
        public Nullable<Int32> ProjYear
        {
            get { return projYear; }
            set { projYear = value; }
        }

        /// <summary>
        /// "子项标记"
        /// </summary>
        private Nullable<Int32> childFlag;
        /// <summary>
        /// ChildFlag and DataOrder are stored as raw nullable integers; this class gives no meaning
        /// to particular values and does not restrict their range.
        /// </summary>
        [Property("ChildFlag")]
        public Nullable<Int32> ChildFlag
        {
            get { return childFlag; }
            set { childFlag = value; }
        }
        /// <summary>
        /// "数据进位"
        /// </summary>
        private Nullable<Int32> dataOrder;
        [Property("DataOrder")]
        public Nullable<Int32> DataOrder
        {
            get { return dataOrder; }
            set { dataOrder = value; }
        }
        /// <summary>
        ///  设置的用户
        /// </summary>
        private string operUsrId;
        [Property("OperUsrID")]
        public string OperUsrID
        {
            get { return operUsrId; }
            set { operUsrId = value; }
        }

        /// <summary>
        /// "中文名，系统中使用的名称"
        /// </summary>
        private string cnName;
        [Property("CnName")]
        public string CnName
        {
            get { return cnName; }
            set { cnName = value; }
        }
        /// <summary>
        /// "设置日期"
        /// </summary>
        private Nullable<DateTime> operDate;
        /// <summary>
        /// OperDate is whatever the caller assigns; nothing in this class stamps it automatically
        /// when the record changes.
        /// </summary>
        [Property("OperDate")]
        public Nullable<DateTime> OperDate
        {
            get { return operDate; }
            set { operDate = value; }
        }
        /// <summary>
        ///  "类型ID"
        /// </summary>
        private string typeId;
        [Property("Type_ID")]
        public string Type_ID
        {
            get { return typeId; }
            set { typeId = value; }
        }
        /// <summary>
        /// 类型名称
        /// </summary>
        private string typeName;
        [Property("TypeName")]
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        /// <summary>
        /// "起始日期"
        /// </summary>
        private Nullable<DateTime> beginDate;
        /// <summary>
        /// BeginDate and EndDate are set independently, so nothing here requires EndDate to come
        /// after BeginDate or either to be present.
        /// </summary>
        [Property("BeginDate")]
        public Nullable<DateTime> BeginDate
        {
            get { return beginDate; }
            set { beginDate = value; }
        }
        /// <summary>
        ///  "完成日期"
        /// </summary>
        private Nullable<DateTime> endDate;
        [Property("EndDate")]
        public Nullable<DateTime> EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }
        /// <summary>
        ///  "模板ID,标记的相关模板ID，包括建模、视图、图纸模板"
        /// </summary>
        private string templateId;
        /// <summary>
        /// Template_ID holds only an identifier string; no association attribute is declared, so
        /// ActiveRecord does not load the referenced template with this record.
        /// </summary>
        [Property("Template_ID")]
        public string Template_ID
        {
            get { return templateId; }
            set { templateId = value; }
        }
        /// <summary>
        ///  "项目配置包ID"
        /// </summary>
        private string packageId;
        [Property("Package_ID")]
        public string Package_ID
        {
            get { return packageId; }
            set { packageId = value; }
        }
        /// <summary>
        ///   "备注"
        /// </summary>
        private string remark;
        [Property("Remark")]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        /// <summary>
        /// "项目数据管理器ID"
        /// </summary>
        private string storageId;
        /// <summary>
        /// Storage_ID, like the other *_ID strings, is a plain column value rather than a mapped
        /// relation, so loading a ProjectData issues no joins for it.
        /// </summary>
        [Property("Storage_ID")]
        public string Storage_ID
        {
            get { return storageId; }
            set { storageId = value; }
        }

        /// <summary>
        /// 共享参数名称
        /// </summary>
        private string sharedName;
        [Property("SharedName")]
        public string SharedName
        {
            get { return sharedName; }
            set { sharedName = value; }
        }

        /// <summary>
        /// NHibernate needs a parameterless constructor to create instances when it loads rows; a
        /// record built this way has every field null until set.
        /// </summary>
        public ProjectData() { }

        /// <summary>
        /// The new modifier hides the Properties class inherited from ZentanorRecordBase. Each
        /// value repeats a name used in the mapping attributes above. Renaming a property or column
        /// means editing both places, or queries built from these strings fail only at run time.
        /// </summary>
        public new static class Properties
        {
            /// <summary>
            /// The constant's name drops the underscore while its value keeps it, so callers write
            /// Properties.ProjID to get "Proj_ID", the exact mapped property name.
            /// </summary>
            public static readonly string ProjID = "Proj_ID";
            public static readonly string ClassID = "Class_ID";
            public static readonly string ProjName = "ProjName";
            public static readonly string ProjCode = "ProjCode";
            public static readonly string ProjYear = "ProjYear";
            public static readonly string ChildFlag = "ChildFlag";
            public static readonly string DataOrder = "DataOrder";
            public static readonly string OperUsrID = "OperUsrID";
            public static readonly string CnName = "CnName";
            public static readonly string OperDate = "OperDate";
            /// <summary>
            /// Same pattern as ProjID: the TypeID constant yields "Type_ID", the name used on the
            /// mapped property and column above.
            /// </summary>
            public static readonly string TypeID = "Type_ID";
            public static readonly string TypeName = "TypeName";
            public static readonly string BeginDate = "BeginDate";
            public static readonly string EndDate = "EndDate";
            /// <summary>
            /// TemplateID likewise maps to the underscored name "Template_ID".
            /// </summary>
            public static readonly string TemplateID = "Template_ID";
            public static readonly string Remark = "Remark";
            /// <summary>
            /// StorageID yields "Storage_ID", matching the property declared with the Storage_ID
            /// column.
            /// </summary>
            public static readonly string StorageID = "Storage_ID";
            public static readonly string SharedName = "SharedName";
        }
    }
}
