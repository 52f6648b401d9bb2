/*
 * Maps rows of Base_Dept_Tb to DeptData objects through Castle ActiveRecord. SuperID is a plain
 * string with no mapped association, so reaching any row it refers to takes a separate query.
 * Properties lists the property names, which equal the column names, as strings for query
 * conditions.
 */
using System;

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common.DataModel
{
    [ActiveRecord("Base_Dept_Tb")]
    public class DeptData : ZentanorRecordBase<DeptData>
    {
		/// <summary>
		/// Assigned key: the database does not generate Dept_ID, so it must be set before a new row
		/// is saved; UserData carries a column of the same name.
		/// </summary>
		[Castle.ActiveRecord.PrimaryKeyAttribute(Castle.ActiveRecord.PrimaryKeyType.Assigned, Column = "Dept_ID")]
		public string Dept_ID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("SuperID")]
		public string  SuperID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("DeptName")]
		public string  DeptName{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("ShortName")]
		public string  ShortName{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Breviary")]
		public string  Breviary{ get; set; }

		/// <summary>
		/// DataOrder and ChildFlag are nullable, so leaving them unset writes NULL, not 0.
		/// </summary>
		[Castle.ActiveRecord.PropertyAttribute("DataOrder")]
		public int?  DataOrder{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("ChildFlag")]
		public int?  ChildFlag{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("OperUsrID")]
		public string  OperUsrID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("OperDate")]
		public DateTime?  OperDate{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("ModifyUsrID")]
		public string  ModifyUsrID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("ModifyDate")]
		public DateTime?  ModifyDate{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Remark")]
		public string  Remark{ get; set; }


        #region ActiveRecord 字段属性名常量(用于Where条件约束)定义
		/// <summary>
		/// Strings here must match the property names exactly; DeptID is the only constant whose
		/// name differs from its value, by dropping the underscore.
		/// </summary>
		public static class Properties
		{
			public static readonly string  DeptID = "Dept_ID";
			public static readonly string  SuperID = "SuperID";
			public static readonly string  DeptName = "DeptName";
			public static readonly string  ShortName = "ShortName";
			public static readonly string  Breviary = "Breviary";
			public static readonly string  DataOrder = "DataOrder";
			public static readonly string  ChildFlag = "ChildFlag";
			public static readonly string  OperUsrID = "OperUsrID";
			public static readonly string  OperDate = "OperDate";
			public static readonly string  ModifyUsrID = "ModifyUsrID";
			public static readonly string  ModifyDate = "ModifyDate";
			public static readonly string  Remark = "Remark";
		}
        #endregion
    }
}
