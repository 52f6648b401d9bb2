/*
 * Stores name/value settings in the Pub_SystemConfig_Tb table and is the base class of
 * ServerConfigBus. It passes its IDataAccess or connection string on to BaseBus, from which
 * m_DataAccess and GetNewKey are inherited. Reads come back as DataTables or, for a single ID, as
 * a SystemConfigDataEntity. SaveSystemConfigInfo is the usual write path: it assigns a key when
 * one is missing and then picks update or insert.
 */
using System;
using System.Data;
using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll.DataAccess;
using ZENTANOR.FamilyDB.ServerConfig.DataEntity;

namespace ZENTANOR.FamilyDB.ServerConfig.Business
{
    /// <summary>
    /// 系统配置表Bus
    /// </summary>
    public class SystemConfigBus : BaseBus
    {
        public SystemConfigBus(IDataAccess dataAccess) : base(dataAccess)
        {
        }

        public SystemConfigBus(string strConnection) : base(strConnection)
        {
        }

        public DataTable GetSystemConfigs()
        {
            string strSQL = "SELECT a.* FROM Pub_SystemConfig_Tb a";
            return m_DataAccess.GetDataTable(strSQL);
        }

        /// <summary>
        /// Counts rows with this ConfigName across the whole table. When editing, use the
        /// two-argument overload so the record being edited is not counted against itself.
        /// </summary>
        public bool CheckSystemConfigNameExists(string strName)
        {
            string strSQL =
@"SELECT count(1) FROM Pub_SystemConfig_Tb WHERE ConfigName = {0} ";

            object[] objs = new object[] { strName };
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSQL, objs)) > 0;
        }

        public bool CheckSystemConfigNameExists(string strName, string strID)
        {
            string strSQL =
@"SELECT count(1) FROM Pub_SystemConfig_Tb WHERE ConfigName = {0} AND Config_ID <> {1} ";

            object[] objs = new object[] { strName, strID };
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSQL, objs)) > 0;
        }

        public DataTable GetSystemConfigInfo(string strConfig_ID)
        {
            string strSQL = "SELECT a.* FROM Pub_SystemConfig_Tb a WHERE a.Config_ID = {0} ";

            object[] objs = new object[] { strConfig_ID };
            return m_DataAccess.GetDataTable(strSQL, objs);
        }

        public SystemConfigDataEntity GetSystemConfigInfoEntity(string strConfig_ID)
        {
            DataTable dt = GetSystemConfigInfo(strConfig_ID);
            // When no row matches, the method returns null rather than an empty entity, so callers
            // must check for null. If several rows shared the ID, only the first is read.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            SystemConfigDataEntity data = new SystemConfigDataEntity();
            DataRow dr = dt.Rows[0];
            // Values are trimmed strings, and a DBNull column reads as an empty string.
            data.Config_ID = dr["Config_ID"].ToString().Trim();
            data.ConfigName = dr["ConfigName"].ToString().Trim();
            data.ConfigValue = dr["ConfigValue"].ToString().Trim();

            return data;
        }

        public int DeleteSystemConfigInfo(string strConfig_ID)
        {
            string strSQL =
@"DELETE FROM Pub_SystemConfig_Tb WHERE Config_ID = {0} ";

            object[] objs = new object[] { strConfig_ID };
            return m_DataAccess.ExecuteSql(strSQL, objs);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public int SaveSystemConfigInfo(SystemConfigDataEntity data)
        {
            // A missing ID gets a fresh key that is written back into the entity. The count query
            // then routes to update or insert, and the method returns that statement's
            // affected-row count.
            if (data.Config_ID == null || data.Config_ID.Trim().Length <= 0)
            {
                data.Config_ID = GetNewKey();
            }
            string strSQL =
@"SELECT count(1) FROM Pub_SystemConfig_Tb a WHERE a.Config_ID = {0} ";

            object[] objs = new object[] { data.Config_ID };
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(strSQL, objs)) > 0)
            {
                return UpdateSystemConfigInfo(data);
            }
            else
            {
                return AddSystemConfigInfo(data);
            }
        }

        public int AddSystemConfigInfo(SystemConfigDataEntity data)
        {
            // Config_ID must be non-null here, because only a blank ID is replaced with a new key.
            if (data.Config_ID.Trim().Length <= 0)
            {
                data.Config_ID = GetNewKey();
            }
            string strSQL =
@"INSERT INTO Pub_SystemConfig_Tb(Config_ID,ConfigName,ConfigValue) 
				VALUES({0},{1},{2})";

            object[] objs = new object[]{
				data.Config_ID,
				data.ConfigName,
				data.ConfigValue,
				};
            return m_DataAccess.ExecuteSql(strSQL, objs);
        }

        public int UpdateSystemConfigInfo(SystemConfigDataEntity data)
        {
            // Config_ID is placeholder {0} for the WHERE clause, which keeps the array in the same
            // order as the insert.
            string strSQL = "UPDATE Pub_SystemConfig_Tb SET ConfigName = {1},ConfigValue = {2} WHERE Config_ID = {0} ";

            object[] objs = new object[]{
				data.Config_ID,
				data.ConfigName,
				data.ConfigValue,
				};
            return m_DataAccess.ExecuteSql(strSQL, objs);
        }
    }
}
