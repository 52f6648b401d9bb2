/*
 * Maps rows of Base_User_Tb to UserData objects through Castle ActiveRecord. Dept_ID and Spec_ID
 * share column names with the keys of DeptData and SpecialtyData but no association is mapped, so
 * any related row must be loaded separately. Properties holds the property names, equal to the
 * column names, for query conditions.
 */
using System;

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common.DataModel
{
    [ActiveRecord("Base_User_Tb")]
    public class UserData : ZentanorRecordBase<UserData>
    {
		/// <summary>
		/// Assigned key: Usr_ID is not generated by the database, so set it before saving a new
		/// user; UserGroupUsersDataKey uses a column of the same name.
		/// </summary>
		[Castle.ActiveRecord.PrimaryKeyAttribute(Castle.ActiveRecord.PrimaryKeyType.Assigned, Column = "Usr_ID")]
		public string Usr_ID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Dept_ID")]
		public string  Dept_ID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("UsrName")]
		public string  UsrName{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("CnName")]
		public string  CnName{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("UsrPassword")]
		public string  UsrPassword{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Spec_ID")]
		public string  Spec_ID{ get; set; }

		/// <summary>
		/// IsEnable, IsManager and IsOnline are non-nullable bools, so an unset flag is saved as
		/// false, while the DateTime? columns save NULL when unset.
		/// </summary>
		[Castle.ActiveRecord.PropertyAttribute("IsEnable")]
		public bool  IsEnable{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("IsManager")]
		public bool  IsManager{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("EnableDate")]
		public DateTime?  EnableDate{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("IsOnline")]
		public bool  IsOnline{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("LoginTime")]
		public DateTime?  LoginTime{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("LoginServerIP")]
		public string  LoginServerIP{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("OperUsrID")]
		public string  OperUsrID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("OperDate")]
		public DateTime?  OperDate{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Remark")]
		public string  Remark{ get; set; }


        #region ActiveRecord 字段属性名常量(用于Where条件约束)定义
		/// <summary>
		/// Values must match the property names exactly; UsrID, DeptID and SpecID drop the
		/// underscore only in the constant name.
		/// </summary>
		public static class Properties
		{
			public static readonly string  UsrID = "Usr_ID";
			public static readonly string  DeptID = "Dept_ID";
			public static readonly string  UsrName = "UsrName";
			public static readonly string  CnName = "CnName";
			public static readonly string  UsrPassword = "UsrPassword";
			public static readonly string  SpecID = "Spec_ID";
			public static readonly string  IsEnable = "IsEnable";
			public static readonly string  IsManager = "IsManager";
			public static readonly string  EnableDate = "EnableDate";
			public static readonly string  IsOnline = "IsOnline";
			public static readonly string  LoginTime = "LoginTime";
			public static readonly string  LoginServerIP = "LoginServerIP";
			public static readonly string  OperUsrID = "OperUsrID";
			public static readonly string  OperDate = "OperDate";
			public static readonly string  Remark = "Remark";
		}
        #endregion
    }
}
