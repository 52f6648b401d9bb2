#pragma warning disable 1591

namespace ZENTANOR.XTManage.Common
{
	using System;
    using Castle.ActiveRecord;
    
	
	/// <summary>
	/// StdFamilyTypeData
	/// </summary>
	[ActiveRecord("Std_FamilyType_Tb")]
	public class StdFamilyTypeData : ZentanorRecordBaseSQLite
	{
		
		#region Members
		
		private string _familyType_ID;
		
		private string _familyTypeName;
		
		private string _displayName;
		
		private string _family_ID;
		
		private int _isShow;
		
		private int _dataOrder;
		
		private string _operUsrID;
		
		private DateTime _operDate;
		
		#endregion
		
		#region Public Properties
		
		[PrimaryKey(PrimaryKeyType.Assigned, "FamilyType_ID")]
		public string FamilyType_ID
		{
			get { return _familyType_ID; }
			set { _familyType_ID = value; }
		}
		
		[Property("FamilyTypeName")]
		public string FamilyTypeName
		{
			get { return _familyTypeName; }
			set { _familyTypeName = value; }
		}
		
		[Property("DisplayName")]
		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}
		
		[Property("Family_ID")]
		public string Family_ID
		{
			get { return _family_ID; }
			set { _family_ID = value; }
		}
		
		[Property("IsShow")]
		public int IsShow
		{
			get { return _isShow; }
			set { _isShow = value; }
		}
		
		[Property("DataOrder")]
		public int DataOrder
		{
			get { return _dataOrder; }
			set { _dataOrder = value; }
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
		
		#endregion
	}
}

#pragma warning restore 1591
