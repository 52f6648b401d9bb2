#pragma warning disable 1591

namespace ZENTANOR.XTManage.Common
{
    using Castle.ActiveRecord;
    
	
	/// <summary>
	/// StdZentanorCategoryData
	/// </summary>
	[ActiveRecord("Std_ZentanorCategory_Tb")]
	public class StdZentanorCategoryData : ZentanorRecordBaseSQLite
	{
		
		#region Members
		
		private int _zentanorCategory;
		
		private string _zentanorCategoryName;
		
		private int _dataOrder;
		
		#endregion
		
		#region Public Properties
		
		[PrimaryKey(PrimaryKeyType.Assigned, "ZentanorCategory")]
		public int ZentanorCategory
		{
			get { return _zentanorCategory; }
			set { _zentanorCategory = value; }
		}
		
		[Property("ZentanorCategoryName")]
		public string ZentanorCategoryName
		{
			get { return _zentanorCategoryName; }
			set { _zentanorCategoryName = value; }
		}
		
		[Property("DataOrder")]
		public int DataOrder
		{
			get { return _dataOrder; }
			set { _dataOrder = value; }
		}
		
		#endregion
	}
}

#pragma warning restore 1591
