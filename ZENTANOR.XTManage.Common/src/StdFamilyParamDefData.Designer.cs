#pragma warning disable 1591

namespace ZENTANOR.XTManage.Common
{
	using System;
    using Castle.ActiveRecord;
    
	
	/// <summary>
	/// StdFamilyParamDefData
	/// </summary>
	[ActiveRecord("Std_FamilyParamDef_Tb")]
	public class StdFamilyParamDefData : ZentanorRecordBaseSQLite
	{
		
		#region Members
		
		private string _paramDef_ID;
		
		private string _family_ID;
		
		private int _isShared;
		
		private string _defName;
		
		private string _displayName;
		
		private int _defBuiltInParameter;
		
		private int _defParameterGroup;
		
		private int _defParameterType;
		
		private int _defVisible;
		
		private int _defIsReadOnly;
		
		private int _storageType;
		
		private int _displayUnitType;
		
		private int _isInstance;
		
		private string _formula;
		
		private int _isParameterLockable;
		
		private int _isParameterLocked;
		
		private int _isDeterminedByFormula;
		
		private int _isReadOnly;
		
		private int _isReporting;
		
		private int _canAssignFormula;
		
		private string _gUID;
		
		private string _defaultValue;
		
		private string _rangValue;
		
		private int _isNormer;
		
		private int _isShow;
		
		private int _dataOrder;
		
		private string _operUsrID;
		
		private DateTime _operDate;
		
		private string _updateUsrID;
		
		private DateTime _updateDate;
		
		#endregion
		
		#region Public Properties
		
		[PrimaryKey(PrimaryKeyType.Assigned, "ParamDef_ID")]
		public string ParamDef_ID
		{
			get { return _paramDef_ID; }
			set { _paramDef_ID = value; }
		}
		
		[Property("Family_ID")]
		public string Family_ID
		{
			get { return _family_ID; }
			set { _family_ID = value; }
		}
		
		[Property("IsShared")]
		public int IsShared
		{
			get { return _isShared; }
			set { _isShared = value; }
		}
		
		[Property("DefName")]
		public string DefName
		{
			get { return _defName; }
			set { _defName = value; }
		}
		
		[Property("DisplayName")]
		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}
		
		[Property("DefBuiltInParameter")]
		public int DefBuiltInParameter
		{
			get { return _defBuiltInParameter; }
			set { _defBuiltInParameter = value; }
		}
		
		[Property("DefParameterGroup")]
		public int DefParameterGroup
		{
			get { return _defParameterGroup; }
			set { _defParameterGroup = value; }
		}
		
		[Property("DefParameterType")]
		public int DefParameterType
		{
			get { return _defParameterType; }
			set { _defParameterType = value; }
		}
		
		[Property("DefVisible")]
		public int DefVisible
		{
			get { return _defVisible; }
			set { _defVisible = value; }
		}
		
		[Property("DefIsReadOnly")]
		public int DefIsReadOnly
		{
			get { return _defIsReadOnly; }
			set { _defIsReadOnly = value; }
		}
		
		[Property("StorageType")]
		public int StorageType
		{
			get { return _storageType; }
			set { _storageType = value; }
		}
		
		[Property("DisplayUnitType")]
		public int DisplayUnitType
		{
			get { return _displayUnitType; }
			set { _displayUnitType = value; }
		}
		
		[Property("IsInstance")]
		public int IsInstance
		{
			get { return _isInstance; }
			set { _isInstance = value; }
		}
		
		[Property("Formula")]
		public string Formula
		{
			get { return _formula; }
			set { _formula = value; }
		}
		
		[Property("IsParameterLockable")]
		public int IsParameterLockable
		{
			get { return _isParameterLockable; }
			set { _isParameterLockable = value; }
		}
		
		[Property("IsParameterLocked")]
		public int IsParameterLocked
		{
			get { return _isParameterLocked; }
			set { _isParameterLocked = value; }
		}
		
		[Property("IsDeterminedByFormula")]
		public int IsDeterminedByFormula
		{
			get { return _isDeterminedByFormula; }
			set { _isDeterminedByFormula = value; }
		}
		
		[Property("IsReadOnly")]
		public int IsReadOnly
		{
			get { return _isReadOnly; }
			set { _isReadOnly = value; }
		}
		
		[Property("IsReporting")]
		public int IsReporting
		{
			get { return _isReporting; }
			set { _isReporting = value; }
		}
		
		[Property("CanAssignFormula")]
		public int CanAssignFormula
		{
			get { return _canAssignFormula; }
			set { _canAssignFormula = value; }
		}
		
		[Property("GUID")]
		public string GUID
		{
			get { return _gUID; }
			set { _gUID = value; }
		}
		
		[Property("DefaultValue")]
		public string DefaultValue
		{
			get { return _defaultValue; }
			set { _defaultValue = value; }
		}
		
		[Property("RangValue")]
		public string RangValue
		{
			get { return _rangValue; }
			set { _rangValue = value; }
		}
		
		[Property("IsNormer")]
		public int IsNormer
		{
			get { return _isNormer; }
			set { _isNormer = value; }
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
