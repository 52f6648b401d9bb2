/*
 * Issues unique keys and reads and writes the server records of the Pub_Server_Tb table through
 * the data access object held by BaseBus. Key requests go to BaseBus for every provider except
 * SQLite. For SQLite, a per-type, per-year counter row in Pub_GuidKey_Tb is incremented inside a
 * lock and a transaction, then read back to build the key. SaveServerData picks an update or an
 * insert by checking whether the Server_ID already exists, and it fills an empty Server_ID with a
 * new key first. CreateServerInfoData maps a Pub_Server_Tb row to a DbServerData, and
 * GetFamilySavePath and GetFamilySavePathEntities use it to build their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.DataAccess;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 数据操作类
    /// </summary>
    public class SqlServerConfigBus : BaseBus
    {
        /// <summary>
        /// 同步对象
        /// </summary>
        public static object SyncObject = new object();

        /// <summary>
        /// 提供者类型
        /// </summary>
        public ProviderTypes ProviderType { get; private set; }

        /// <summary>
        /// 数据操作类
        /// </summary>
        /// <param name="dataAccess"></param>
        public SqlServerConfigBus(IDataAccess dataAccess)
            : base(dataAccess)
        {
            // The provider type is kept so that GetNewKey can send SQLite to its own counter-based
            // key scheme.
            this.ProviderType = dataAccess.ProviderType;
        }

        /// <summary>
        /// 数据操作类
        /// </summary>
        /// <param name="dataProviderType"></param>
        /// <param name="strConnection"></param>
        public SqlServerConfigBus(ProviderTypes dataProviderType, string strConnection)
            : base(dataProviderType, strConnection)
        {
            this.ProviderType = dataProviderType;
        }

        #region 得到新的唯一键值

        /// <summary>
        /// 得到新的唯一键值(SQLite)
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        private string GetNewKeySqlite(string strKey)
        {
            string key = string.Empty;
            long J = 0;
            int Year = DateTime.Now.Year;
            string YearNo = string.Empty;

            // SyncObject is static, so key generation is serialized across all instances in the
            // process, not only within this one; otherwise two callers could read the same counter
            // value between the update and the select.
            lock (SyncObject)
            {
                key = string.Empty;
                J = 0;
                // Year is read again after the lock is taken, so the counter row used is the one
                // for the year current when the work actually starts.
                Year = DateTime.Now.Year;
                YearNo = string.Empty;
                bool IsOpenTrans = false;
                try
                {
                    // A transaction is opened, and later committed or rolled back, only when none
                    // is already running. Inside a caller's transaction the counter change commits
                    // or rolls back together with the caller's work.
                    if (!m_DataAccess.IsStarted)
                    {
                        IsOpenTrans = true;
                        this.BeginTransaction();
                    }
                    // Incrementing first and inserting only when no row was affected makes the
                    // first key of a type and year use counter 1, and later keys use 2, 3 and so
                    // on.
                    string sql = "update Pub_GuidKey_Tb set Key_Code = Key_Code + 1 where Key_Type = {0} and Key_Year = {1}";
                    int updatedRows = m_DataAccess.ExecuteSql(sql, new object[] { strKey, Year });
                    if (updatedRows <= 0)
                    {
                        sql = "insert into Pub_GuidKey_Tb(Key_Type,Key_Year,Key_Code,YearNo) values ({0},{1},1,{2})";
                        // YearNo is stored as the year's digits after its first two, so a
                        // four-digit year gives a two-character prefix.
                        updatedRows = m_DataAccess.ExecuteSql(sql, new object[] { strKey, Year, Year.ToString().Substring(2) });
                    }
                    sql = "select Key_Code, YearNo from Pub_GuidKey_Tb where Key_Type = {0} and Key_Year = {1}";
                    // If the select returns no row, Rows[0] throws, and the catch below handles it
                    // like any other failure.
                    DataTable dt = m_DataAccess.GetDataTable(sql, new object[] { strKey, Year });
                    J = Convert.ToInt64(dt.Rows[0]["Key_Code"]);
                    YearNo = dt.Rows[0]["YearNo"].ToString();

                    // The key is the last character of strKey, then YearNo, then the counter
                    // left-padded with zeros to 13 digits. For example, strKey "DEF", YearNo "09"
                    // and counter 7 give "F090000000000007". An empty strKey makes Substring(-1)
                    // throw. PadLeft only pads, so a longer counter is not cut.
                    key = strKey.Substring(strKey.Length - 1) + YearNo + J.ToString().PadLeft(13, '0');
                    if (IsOpenTrans)
                    {
                        base.CommitTransaction();
                    }
                }
                catch
                {
                    // A transaction opened here is rolled back, and the failure is passed on to
                    // the caller.
                    if (IsOpenTrans)
                    {
                        base.RollbackTransaction();
                    }
                    throw;
                }
            }
            return key;
        }

        /// <summary>
        /// 获取新的唯一键;
        /// </summary>
        public override string GetNewKey()
        {
            // The parameterless form uses the key type "DEF", so its SQLite keys all begin with
            // "F".
            if (this.ProviderType != ProviderTypes.Sqlite)
            {
                return base.GetNewKey();
            }
            return GetNewKeySqlite("DEF");
        }

        /// <summary>
        /// 获取新的唯一键;
        /// </summary>
        public override string GetNewKey(string strKey)
        {
            if (this.ProviderType != ProviderTypes.Sqlite)
            {
                return base.GetNewKey(strKey);
            }
            return GetNewKeySqlite(strKey);
        }

        #endregion

        #region 公共路径

        /// <summary>
        /// 获取常规途径的族保存路径
        /// </summary>
        /// <returns></returns>
        public DataTable GetFamilySavePaths()
        {
            string sqlStr = "SELECT a.* FROM Pub_Server_Tb a";
            return m_DataAccess.GetDataTable(sqlStr);
        }

        /// <summary>
        /// 获取常规途径的族保存路径
        /// </summary>
        /// <param name="xdataType"></param>
        /// <returns></returns>
        public DbServerData GetFamilySavePath(XDataTypes xdataType)
        {
            // The Local type is answered without any query, by building a record that points at
            // the local family file path.
            if (xdataType == XDataTypes.Local)
            {
                return new DbServerData()
                {
                    Server_ID = "Local",
                    SavePath = AppBaseInfo.AppLocalDbFamilyFilePath,
                    IP = "127.0.0.1",
                    XType = ((int)XDataTypes.Local).ToString()
                };
            }
            string sqlStr = "SELECT a.* FROM Pub_Server_Tb a WHERE XType = {0} ";
            // Only the first row with a matching XType is used, and the method returns null when
            // there is none. XType is compared as its integer value.
            DataTable dt = m_DataAccess.GetDataTable(sqlStr, (int)xdataType);
            if (dt.Rows.Count > 0)
            {
                return CreateServerInfoData(dt.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 获取常规途径的族保存路径
        /// </summary>
        /// <returns></returns>
        public DbServerData[] GetFamilySavePathEntities()
        {
            DataTable dt = GetFamilySavePaths();
            List<DbServerData> list = new List<DbServerData>();
            foreach (DataRow item in dt.Rows)
            {
                list.Add(CreateServerInfoData(item));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 根据DataRow创建CreateServerInfoData
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public DbServerData CreateServerInfoData(DataRow dr)
        {
            // Each column is converted with ToString and trimmed, so a DBNull value becomes an
            // empty string rather than null.
            DbServerData serverInfoData = new DbServerData()
            {
                Server_ID = dr["Server_ID"].ToString().Trim(),
                IP = dr["IP"].ToString().Trim(),
                SavePath = dr["SavePath"].ToString().Trim(),
                XType = dr["XType"].ToString().Trim(),
                Flag = dr["Flag"].ToString().Trim(),
                Usr_ID = dr["Usr_ID"].ToString().Trim(),
                OperDate = dr["OperDate"].ToString().Trim(),
            };
            return serverInfoData;
        }

        /// <summary>
        /// 根据DataRow创建CreateServerInfoData
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public DbServerData CreateServerInfoData2(DataRow dr)
        {
            // This reads a row shaped differently from Pub_Server_Tb, taking SavePath from "Path"
            // and Usr_ID from "OperUsrID". Flag is not set.
            DbServerData serverInfoData = new DbServerData()
            {
                Server_ID = dr["Server_ID"].ToString().Trim(),
                IP = dr["IP"].ToString().Trim(),
                SavePath = dr["Path"].ToString().Trim(),
                XType = dr["XType"].ToString().Trim(),
                Usr_ID = dr["OperUsrID"].ToString().Trim(),
                OperDate = dr["OperDate"].ToString().Trim(),
            };
            return serverInfoData;
        }

        /// <summary>
        /// 检查主服务器是否存在
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
        public bool CheckServerNameExists(string strName, string strID)
        {
            // The name is matched against the IP column. Rows with Server_ID equal to strID are
            // excluded, so a record being edited does not count as a clash with itself.
            string sqlStr = "SELECT count(1) FROM Pub_Server_Tb WHERE IP = {0} AND Server_ID <> {1} ";
            object[] prams = new object[] { strName, strID };
            return Convert.ToInt32(m_DataAccess.GetSingleValue(sqlStr, prams)) > 0;
        }

        /// <summary>
        /// 根据id获取服务器信息
        /// </summary>
        /// <param name="strServer_ID"></param>
        public DataTable GetServerInfo(string strServer_ID)
        {
            string sqlStr = "SELECT a.* FROM Pub_Server_Tb a WHERE a.Server_ID = {0} ";
            object[] prams = new object[] { strServer_ID };
            return m_DataAccess.GetDataTable(sqlStr, prams);
        }

        /// <summary>
        /// 删除同特征的服务器数据
        /// </summary>
        /// <param name="strServer_ID"></param>
        public int DeleteServerData(string strServer_ID)
        {
            string sqlStr = "DELETE FROM Pub_Server_Tb WHERE Server_ID = {0} ";
            object[] prams = new object[] { strServer_ID };
            return m_DataAccess.ExecuteSql(sqlStr, prams);
        }

        /// <summary>
        /// 保存服务器数据
        /// </summary>
        public int SaveServerData(DbServerData data)
        {
            // A blank Server_ID is replaced by a new key on the passed object itself, so the
            // caller sees the generated ID after the call.
            if (data.Server_ID == null || data.Server_ID.Trim().Length <= 0)
            {
                data.Server_ID = this.GetNewKey();
            }
            string sqlStr = "SELECT count(1) FROM Pub_Server_Tb a WHERE a.Server_ID = {0} ";
            object[] prams = new object[] { data.Server_ID };
            // The existence check decides between update and insert. Because the ID was filled
            // above, the blank-ID check in AddServerData does nothing on this path.
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(sqlStr, prams)) > 0)
            {
                return this.UpdateServerData(data);
            }
            else
            {
                return this.AddServerData(data);
            }

        }

        /// <summary>
        /// 增加服务器数据
        /// </summary>
        public int AddServerData(DbServerData data)
        {
            if (data.Server_ID == null || data.Server_ID.Trim().Length <= 0)
            {
                data.Server_ID = this.GetNewKey();
            }
            string sqlStr = @"INSERT INTO Pub_Server_Tb(Server_ID,IP,SavePath,XType,Flag,Usr_ID,OperDate) 
				VALUES({0},{1},{2},{3},{4},{5},{6})";
            // The order of the array must match the numbered placeholders {0} to {6} in the INSERT
            // column list.
            object[] prams = new object[] {             
                    data.Server_ID,
                    data.IP,
                    data.SavePath,
                    data.XType,
                    data.Flag,
                    data.Usr_ID,
                    data.OperDate
                };

            return m_DataAccess.ExecuteSql(sqlStr, prams);
        }

        /// <summary>
        /// 修改服务器数据
        /// </summary>
        /// <param name="data"></param>
        public int UpdateServerData(DbServerData data)
        {
            // The placeholders refer to positions in the parameter array, so Server_ID stays at
            // {0} and is used only in the WHERE clause. The return value is the number of affected
            // rows, 0 when no row has that Server_ID.
            string sqlStr = "UPDATE Pub_Server_Tb SET IP = {1},SavePath = {2},XType = {3},Flag = {4},Usr_ID = {5},OperDate = {6} WHERE Server_ID = {0} ";
            object[] prams = new object[] { 
                    data.Server_ID,
                    data.IP, 
                    data.SavePath,
                    data.XType,
                    data.Flag,
                    data.Usr_ID,
                    data.OperDate
                };
            return m_DataAccess.ExecuteSql(sqlStr, prams);
        }



        #endregion

    }
}
