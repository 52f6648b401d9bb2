#pragma warning disable 1591

namespace ZENTANOR.XTManage.Common
{
	using System;
    using Castle.ActiveRecord;
    
	
	/// <summary>
	/// StdFamilyData
	/// </summary>
	[ActiveRecord("Std_Family_Tb")]
	public class StdFamilyData : ZentanorRecordBaseSQLite
	{
		
		#region Members
		
		private string _family_ID;
		
		private string _familyName;
		
		private string _displayName;
		
		private string _class_ID;
		
		private string _version;
		
		private int _inCategory;
		
		private string _typeNameRegex;
		
		private int _isShow;
		
		private int _isDefault;
		
		private int _dataOrder;
		
		private string _spec_ID;
		
		private string _operUsrID;
		
		private DateTime _operDate;
		
		private string _updateUsrID;
		
		private DateTime _updateDate;
		
		private string _remark;
		
		
		#endregion
		
		#region Public Properties
		
		[PrimaryKey(PrimaryKeyType.Assigned, "Family_ID")]
		public string Family_ID
		{
			get { return _family_ID; }
			set { _family_ID = value; }
		}
		
		[Property("FamilyName")]
		public string FamilyName
		{
			get { return _familyName; }
			set { _familyName = value; }
		}
		
		[Property("DisplayName")]
		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}
		
		[Property("Class_ID")]
		public string Class_ID
		{
			get { return _class_ID; }
			set { _class_ID = value; }
		}
		
		[Property("Version")]
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}
		
		[Property("InCategory")]
		public int InCategory
		{
			get { return _inCategory; }
			set { _inCategory = value; }
		}
		
		[Property("TypeNameRegex")]
		public string TypeNameRegex
		{
			get { return _typeNameRegex; }
			set { _typeNameRegex = value; }
		}
		
		[Property("IsShow")]
		public int IsShow
		{
			get { return _isShow; }
			set { _isShow = value; }
		}
		
		[Property("IsDefault")]
		public int IsDefault
		{
			get { return _isDefault; }
			set { _isDefault = value; }
		}
		
		[Property("DataOrder")]
		public int DataOrder
		{
			get { return _dataOrder; }
			set { _dataOrder = value; }
		}
		
		[Property("Spec_ID")]
		public string Spec_ID
		{
			get { return _spec_ID; }
			set { _spec_ID = value; }
		}
		
		[Property("OperUsrID")]
		public string OperUsrID
		{
			get { return _operUsrID; }
			set { _operUsrID = value; }
		}
		
		[Property("OperDate")]
		public DateTime OperDate
		{
			get { return _operDate; }
			set { _operDate = value; }
		}
		
		[Property("UpdateUsrID")]
		public string UpdateUsrID
		{
			get { return _updateUsrID; }
			set { _updateUsrID = value; }
		}
		
		[Property("UpdateDate")]
		public DateTime UpdateDate
		{
			get { return _updateDate; }
			set { _updateDate = value; }
		}
		
		[Property("Remark")]
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		
		#endregion
	}
}

#pragma warning restore 1591
