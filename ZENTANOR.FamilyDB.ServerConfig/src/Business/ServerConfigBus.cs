/*
 * Reads and writes rows of the Pub_Server_Tb table through the inherited m_DataAccess object.
 * Queries return DataTables, and GetFamilySavePathEntities turns each row into a ServerDataEntity
 * through CreateServerInfoData. SaveServerInfo is the write path: it fills in a missing Server_ID,
 * then calls UpdateServerInfo or AddServerInfo depending on whether that ID already has a row. In
 * the SQL text, m_DataAccess fills the {0}-style placeholders from the object array by position.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DataAccess;
using ZENTANOR.FamilyDB.ServerConfig.DataEntity;


namespace ZENTANOR.FamilyDB.ServerConfig.Business
{
    public class ServerConfigBus : SystemConfigBus
    {
        public ServerConfigBus(IDataAccess dataAccess) : base(dataAccess)
        {
        }

        public ServerConfigBus(string strConnection) : base(strConnection)
        {
        }

        public DataTable GetFamilySavePaths()
        {
            string strSQL = "SELECT a.* FROM Pub_Server_Tb a";
            return m_DataAccess.GetDataTable(strSQL);

        }

        /// <summary>
        /// Builds one entity per row, in the table's row order, so a table with no rows gives an
        /// empty array rather than null.
        /// </summary>
        public ServerDataEntity[] GetFamilySavePathEntities()
        {
            DataTable dt = this.GetFamilySavePaths();
            List<ServerDataEntity> datas =new List<ServerDataEntity>();
            foreach (DataRow dr in dt.Rows)
            {
                datas.Add(CreateServerInfoData(dr));
            }
            return datas.ToArray();
        }

        /// <summary>
        /// Each column is read with ToString().Trim(), so a DBNull value becomes an empty string
        /// and OperDate arrives as text; the row must contain all seven named columns or the
        /// indexer throws.
        /// </summary>
        public ServerDataEntity CreateServerInfoData(DataRow dr)
        {
            ServerDataEntity  data = new ServerDataEntity();
            data.Server_ID = dr["Server_ID"].ToString().Trim();
            data.IP = dr["IP"].ToString().Trim();
            data.SavePath = dr["SavePath"].ToString().Trim();
            data.XType = dr["XType"].ToString().Trim();
            data.Flag = dr["Flag"].ToString().Trim();
            data.Usr_ID = dr["Usr_ID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            return data;
        }

        /// <summary>
        /// 检查名称是否存在
        /// </summary>
        /// <param name="strName">名称</param>
        /// <param name="strID">ID</param>
        public bool CheckServerNameExists(string strName, string strID)
        {
            string strSQL =
@"SELECT count(1) FROM Pub_Server_Tb WHERE IP = {0} AND Server_ID <> {1} ";

            object[] objs = new object[] { strName, strID };
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSQL, objs)) > 0;
        }

        public bool CheckServerInfoExists(string strXType)
        {
            string strSQL =
@"SELECT count(1) FROM Pub_Server_Tb WHERE XType = {0} ";

            object[] objs = new object[] { strXType };
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSQL, objs)) > 0;
        }

        public DataTable GetServerInfo(string strServer_ID)
        {
            string strSQL = "SELECT a.* FROM Pub_Server_Tb a WHERE a.Server_ID = {0} ";

            object[] objs = new object[] { strServer_ID };
            return m_DataAccess.GetDataTable(strSQL, objs);
        }

        public int DeleteServerInfo(string strServer_ID)
        {
            string strSQL =
@"DELETE FROM Pub_Server_Tb WHERE Server_ID = {0} ";

            object[] objs = new object[] { strServer_ID };
            return m_DataAccess.ExecuteSql(strSQL, objs);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public int SaveServerInfo(ServerDataEntity data)
        {
            // A null or blank ID marks a new record. GetNewKey supplies the ID and writes it back
            // into the caller's entity, so the caller can read the key that was used after saving.
            if (data.Server_ID == null || data.Server_ID.Trim().Length <= 0)
            {
                data.Server_ID = GetNewKey();
            }
            string strSQL =
@"SELECT count(1) FROM Pub_Server_Tb a WHERE a.Server_ID = {0} ";

            object[] objs = new object[] { data.Server_ID };
            // The existence count decides between UPDATE and INSERT, so one call both creates and
            // edits rows; it returns the affected-row count of whichever statement runs.
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(strSQL, objs)) > 0)
            {
                return UpdateServerInfo(data);
            }
            else
            {
                return AddServerInfo(data);
            }
        }

        public int AddServerInfo(ServerDataEntity data)
        {
            // Server_ID must be non-null here, because only a blank value is replaced with a new
            // key.
            if (data.Server_ID.Trim().Length <= 0)
            {
                data.Server_ID = GetNewKey();
            }
            string strSQL =
@"INSERT INTO Pub_Server_Tb(Server_ID,IP,SavePath,XType,Flag,Usr_ID,OperDate) 
				VALUES({0},{1},{2},{3},{4},{5},{6})";

            object[] objs = new object[]{
				data.Server_ID,
				data.IP,
				data.SavePath,
				data.XType,
				data.Flag,
				data.Usr_ID,
				data.OperDate,
				};
            return m_DataAccess.ExecuteSql(strSQL, objs);
        }

        public int UpdateServerInfo(ServerDataEntity data)
        {
            // The array keeps the same order as in AddServerInfo, so Server_ID at index 0 fills
            // the WHERE clause and indexes 1 to 6 fill the SET list.
            string strSQL = "UPDATE Pub_Server_Tb SET IP = {1},SavePath = {2},XType = {3},Flag = {4},Usr_ID = {5},OperDate = {6} WHERE Server_ID = {0} ";

            object[] objs = new object[]{
				data.Server_ID,
				data.IP,
				data.SavePath,
				data.XType,
				data.Flag,
				data.Usr_ID,
				data.OperDate,
				};
            return m_DataAccess.ExecuteSql(strSQL, objs);
        }
    }
}
