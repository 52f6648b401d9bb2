/*
 * Maps rows of Pub_Server_Tb to ServerData objects through Castle ActiveRecord, and
 * CreateServerData also builds one from an ADO.NET DataRow read outside ActiveRecord. The factory
 * copies each column into the matching property, turning DBNull into empty strings for text and 0
 * for XType and Status, and leaves OperDate at its default when that column is empty. Every column
 * it names must exist in the row's table, or the DataRow indexer throws.
 */
using Castle.ActiveRecord;
using System;
using System.Data; 

namespace ZENTANOR.XTManage.Common.DataModel
{
    [ActiveRecord("Pub_Server_Tb")]
    public class ServerData:ZentanorRecordBase<ServerData>
    {
        /// <summary>
        /// 传入一个用于读取信息的DataRow数据,创建一个用于ActiveRecord操作的ServerData实例
        /// </summary>
        public static ServerData CreateServerData(DataRow dr)
        {
            ServerData serverEntity = new ServerData();

            // ToString on a DBNull value returns an empty string, so null text columns become ""
            // rather than null in the object.
            serverEntity.Server_ID = dr["Server_ID"].ToString();
            serverEntity.IP = dr["IP"].ToString();
            serverEntity.Path = dr["Path"].ToString();
            // XType and Status are non-nullable ints, so DBNull falls back to 0, while a stored 3
            // converts to 3.
            serverEntity.XType = dr["XType"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["XType"]);
            serverEntity.Status = dr["Status"].Equals(DBNull.Value) ? 0 : Convert.ToInt32(dr["Status"]);
            serverEntity.OperUsrID = dr["OperUsrID"].ToString();
            // DBNull also prints as an empty string, so this test skips null dates and leaves
            // OperDate at DateTime.MinValue, the default for its non-nullable type.
            if (dr["OperDate"].ToString().Length > 0)
                serverEntity.OperDate = Convert.ToDateTime(dr["OperDate"]);
            serverEntity.Remark = dr["Remark"].ToString();

            return serverEntity;
        }

		[Castle.ActiveRecord.PrimaryKeyAttribute(Castle.ActiveRecord.PrimaryKeyType.Assigned, Column = "Server_ID")]
		public string Server_ID{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("IP")]
		public string  IP{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Path")]
		public string  Path{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("XType")]
		public int  XType{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Status")]
		public int  Status{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("OperUsrID")]
		public string  OperUsrID{ get; set; }

		/// <summary>
		/// OperDate is non-nullable, so an instance that never had it set saves DateTime.MinValue
		/// rather than NULL.
		/// </summary>
		[Castle.ActiveRecord.PropertyAttribute("OperDate")]
		public DateTime  OperDate{ get; set; }

		[Castle.ActiveRecord.PropertyAttribute("Remark")]
		public string  Remark{ get; set; }


        #region ActiveRecord 字段属性名常量(用于Where条件约束)定义
		public static class Properties
		{
			public static readonly string  ServerID = "Server_ID";
			public static readonly string  IP = "IP";
			public static readonly string  Path = "Path";
			public static readonly string  XType = "XType";
			public static readonly string  Status = "Status";
			public static readonly string  OperUsrID = "OperUsrID";
			public static readonly string  OperDate = "OperDate";
			public static readonly string  Remark = "Remark";
		}
        #endregion
    }
}
