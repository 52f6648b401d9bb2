#pragma warning disable 1591

namespace ZENTANOR.XTManage.Common
{
	using System;
    using Castle.ActiveRecord;
    
	
	/// <summary>
	/// StdFamilyFileData
	/// </summary>
	[ActiveRecord("Std_FamilyFile_Tb")]
	public class StdFamilyFileData : ZentanorRecordBaseSQLite
	{
		
		#region Members
		
		private FamilyFileKey _familyFileID;
		
		private string _fileName;
		
		private string _alias;
		
		private Nullable<long> _fileSize;
		
		private string _savePath;
		
		private string _server_ID;
		
		private string _picture2d;
		
		private string _picture3d;
		
		private string _pictureSm;
		
		private string _version;
		
		private string _remark;
		
		private Nullable<int> _downloadTimes;
		
		#endregion
		
		#region Public Properties
		
		[CompositeKey]
		public FamilyFileKey FamilyFileID
		{
			get { return _familyFileID; }
			set { _familyFileID = value; }
		}
		
		[Property("FileName")]
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}
		
		[Property("Alias")]
		public string Alias
		{
			get { return _alias; }
			set { _alias = value; }
		}
		
		[Property("FileSize")]
		public Nullable<long> FileSize
		{
			get { return _fileSize; }
			set { _fileSize = value; }
		}
		
		[Property("SavePath")]
		public string SavePath
		{
			get { return _savePath; }
			set { _savePath = value; }
		}
		
		[Property("Server_ID")]
		public string Server_ID
		{
			get { return _server_ID; }
			set { _server_ID = value; }
		}
		
		[Property("Picture2d")]
		public string Picture2d
		{
			get { return _picture2d; }
			set { _picture2d = value; }
		}
		
		[Property("Picture3d")]
		public string Picture3d
		{
			get { return _picture3d; }
			set { _picture3d = value; }
		}
		
		[Property("PictureSm")]
		public string PictureSm
		{
			get { return _pictureSm; }
			set { _pictureSm = value; }
		}
		
		[Property("Version")]
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}
		
		[Property("Remark")]
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}
		
		[Property("DownloadTimes")]
		public Nullable<int> DownloadTimes
		{
			get { return _downloadTimes; }
			set { _downloadTimes = value; }
		}
		
		#endregion
	}
}

#pragma warning restore 1591
