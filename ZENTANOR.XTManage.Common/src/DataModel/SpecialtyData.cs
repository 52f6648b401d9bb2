/*
 * Maps rows of Base_Specialty_Tb to SpecialtyData objects through Castle ActiveRecord. Properties
 * holds the property names, equal to the column names, as strings for query conditions.
 */
using System;

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common.DataModel
{
    [ActiveRecord("Base_Specialty_Tb")]
    public class SpecialtyData : ZentanorRecordBase<SpecialtyData>
    {

		/// <summary>
		/// Assigned key: Spec_ID is not generated by the database and must be set before saving;
		/// ClassDbData, StdClassData, FamilyData and UserData each carry a column of the same name.
		/// </summary>
		[Castle.ActiveRecord.PrimaryKeyAttribute(Castle.ActiveRecord.PrimaryKeyType.Assigned, Column = "Spec_ID")]
		public string Spec_ID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("SpecCode")]
		public string  SpecCode{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("SpecName")]
		public string  SpecName{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("OperUsrID")]
		public string  OperUsrID{ get; set; }

		/// <summary>
		/// OperDate and DataOrder are nullable and saved as NULL when unset.
		/// </summary>
		[Castle.ActiveRecord.PropertyAttribute("OperDate")]
		public DateTime?  OperDate{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("DataOrder")]
		public int?  DataOrder{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Remark")]
		public string  Remark{ get; set; }


        #region ActiveRecord 字段属性名常量(用于Where条件约束)定义
		public static class Properties
		{
			public static readonly string  SpecID = "Spec_ID";
			public static readonly string  SpecCode = "SpecCode";
			public static readonly string  SpecName = "SpecName";
			public static readonly string  OperUsrID = "OperUsrID";
			public static readonly string  OperDate = "OperDate";
			public static readonly string  DataOrder = "DataOrder";
			public static readonly string  Remark = "Remark";
		}
        #endregion
    }
}
