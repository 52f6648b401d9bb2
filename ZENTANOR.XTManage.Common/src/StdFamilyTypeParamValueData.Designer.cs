#pragma warning disable 1591

namespace ZENTANOR.XTManage.Common
{
	using System;
    using Castle.ActiveRecord;
    
	
	/// <summary>
	/// StdFamilyTypeParamValueData
	/// </summary>
	[ActiveRecord("Std_FamilyTypeParamValue_Tb")]
	public class StdFamilyTypeParamValueData : ZentanorRecordBaseSQLite
	{
		
		#region Members
		
		private FamilyTypeParamValueKey _familyTypeParamValueID;
		
		private int _hasValue;
		
		private string _storageValue;
		
		private string _storageValueString;
		
		private string _remark;
		
		private string _operUsrID;
		
		private DateTime _operDate;
		
		private string _updateUsrID;
		
		private DateTime _updateDate;
		
		#endregion
		
		#region Public Properties
		
		[CompositeKey]
		public FamilyTypeParamValueKey FamilyTypeParamValueID
		{
			get { return _familyTypeParamValueID; }
			set { _familyTypeParamValueID = value; }
		}
		
		[Property("HasValue")]
		public int HasValue
		{
			get { return _hasValue; }
			set { _hasValue = value; }
		}
		
		[Property("StorageValue")]
		public string StorageValue
		{
			get { return _storageValue; }
			set { _storageValue = value; }
		}
		
		[Property("StorageValueString")]
		public string StorageValueString
		{
			get { return _storageValueString; }
			set { _storageValueString = value; }
		}
		
		[Property("Remark")]
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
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
		
		#endregion
	}
}

#pragma warning restore 1591
