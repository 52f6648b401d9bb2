using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Autodesk.Revit.DB;
using ZENTANOR.DataAccess;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// Data access for the parameter values of family types, and the helpers that every family
    /// library bus shares: the table of a data source type (Rfa_ public, Priv_ private, His_
    /// history, Std_ local and server-local) and the conversion of column values.
    /// </summary>
    public class SqlFamilyTypeParamVBus : SqlServerConfigBus
    {
        public SqlFamilyTypeParamVBus(IDataAccess dataAccess) : base(dataAccess) { }
        public SqlFamilyTypeParamVBus(ProviderTypes dataProviderType, string strConnection) : base(dataProviderType, strConnection) { }

        #region 公共方法
        /// <summary>
        /// 获取XDataTypes对应的数据表名
        /// </summary>
        /// <param name="tableType">表类型</param>
        /// <param name="xdataType">数据来源类型：1公有数据，4私有数据，8历史数据，16本地数据</param>
        public string GetTableName(DbTableTypes tableType, XDataTypes xdataType)
        {
            if (tableType == DbTableTypes.FamilyLocked)
            {
                return "Com_FamilyLocked_Tb";
            }
            string strPrefix;
            switch (xdataType)
            {
                case XDataTypes.Private:
                    strPrefix = "Priv_";
                    break;
                case XDataTypes.History:
                    strPrefix = "His_";
                    break;
                case XDataTypes.Local:
                case XDataTypes.ServerLocal:
                    strPrefix = "Std_";
                    break;
                default:
                    strPrefix = "Rfa_";
                    break;
            }
            switch (tableType)
            {
                case DbTableTypes.Class: return strPrefix + "Class_Tb";
                case DbTableTypes.Family: return strPrefix + "Family_Tb";
                case DbTableTypes.FamilyFile: return strPrefix + "FamilyFile_Tb";
                case DbTableTypes.FamilyFileClient: return strPrefix + "FamilyFileClient_Tb";
                case DbTableTypes.FamilyParamDef: return strPrefix + "FamilyParamDef_Tb";
                case DbTableTypes.FamilyType: return strPrefix + "FamilyType_Tb";
                default: return strPrefix + "FamilyTypeParamValue_Tb";
            }
        }

        /// <summary>
        /// 数据库整数值，空值为0
        /// </summary>
        public static int FromDbInteger(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Trim().Length <= 0)
            {
                return 0;
            }
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// 数据库逻辑值（tinyint 1/0），空值为false
        /// </summary>
        public static bool FromDbBool(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Trim().Length <= 0)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            return Convert.ToInt32(value) != 0;
        }

        /// <summary>
        /// 查询时附加的XDataType常数列
        /// </summary>
        public static XDataTypes ToXDataType(object value)
        {
            return (XDataTypes)FromDbInteger(value);
        }

        protected static bool HasColumn(DataRow dr, string strColumnName)
        {
            return dr.Table.Columns.Contains(strColumnName);
        }

        protected static bool HasColumn(DbDataReader dr, string strColumnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (string.Equals(dr.GetName(i), strColumnName, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// 把数据读取器的当前行转为数据行，供按DataRow创建实体的方法共用
        /// </summary>
        protected static DataRow ToDataRow(DbDataReader dr)
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dt.Columns.Add(dr.GetName(i), typeof(object));
            }
            object[] values = new object[dr.FieldCount];
            dr.GetValues(values);
            return dt.Rows.Add(values);
        }
        #endregion

        #region FamilyTypeParamValue族类型参数值
        /// <summary>
        /// 根据族类型ID获取参数值信息集，带参数定义的存储类型和单位
        /// </summary>
        public DataTable GetFamilyTypeParamValueInfos(XDataTypes xdataType, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strDefTable = GetTableName(DbTableTypes.FamilyParamDef, xdataType);
            string strSql = "SELECT a.*,b.StorageType,b.DisplayUnitType," + (int)xdataType + " XDataType FROM " + strTableName + " a LEFT JOIN " + strDefTable
                + " b ON a.ParamDef_ID = b.ParamDef_ID WHERE a.FamilyType_ID = {0} ORDER BY b.DataOrder";
            return m_DataAccess.GetDataTable(strSql, strFamilyType_ID);
        }

        /// <summary>
        /// 获取一个参数值信息
        /// </summary>
        public DataTable GetFamilyTypeParamValueInfo(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strDefTable = GetTableName(DbTableTypes.FamilyParamDef, xdataType);
            string strSql = "SELECT a.*,b.StorageType,b.DisplayUnitType," + (int)xdataType + " XDataType FROM " + strTableName + " a LEFT JOIN " + strDefTable
                + " b ON a.ParamDef_ID = b.ParamDef_ID WHERE a.ParamDef_ID = {0} AND a.FamilyType_ID = {1} ";
            return m_DataAccess.GetDataTable(strSql, strParamDef_ID, strFamilyType_ID);
        }

        public List<DbFamilyTypeParamVData> GetFamilyTypeParamValueDatas(XDataTypes xdataType, string strFamilyType_ID)
        {
            List<DbFamilyTypeParamVData> list = new List<DbFamilyTypeParamVData>();
            foreach (DataRow dr in GetFamilyTypeParamValueInfos(xdataType, strFamilyType_ID).Rows)
            {
                list.Add(CreateFamilyTypeParamValueData(dr));
            }
            return list;
        }

        /// <summary>
        /// 获取参数值实体，不存在时为null
        /// </summary>
        public DbFamilyTypeParamVData GetFamilyTypeParamValueData(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            DataTable dt = GetFamilyTypeParamValueInfo(xdataType, strParamDef_ID, strFamilyType_ID);
            if (dt.Rows.Count <= 0)
            {
                return null;
            }
            return CreateFamilyTypeParamValueData(dt.Rows[0]);
        }

        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DataRow dr)
        {
            DbFamilyTypeParamVData data = new DbFamilyTypeParamVData();
            data.ParamDef_ID = dr["ParamDef_ID"].ToString().Trim();
            data.FamilyType_ID = dr["FamilyType_ID"].ToString().Trim();
            data.HasValue = FromDbBool(dr["HasValue"]);
            data.StorageValue = dr["StorageValue"] == DBNull.Value ? null : dr["StorageValue"].ToString();
            data.StorageValueString = dr["StorageValueString"] == DBNull.Value ? null : dr["StorageValueString"].ToString();
            data.Remark = dr["Remark"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.UpdateUsrID = dr["UpdateUsrID"].ToString().Trim();
            data.UpdateDate = dr["UpdateDate"].ToString().Trim();
            if (HasColumn(dr, "StorageType"))
            {
                data.StorageType = (StorageType)FromDbInteger(dr["StorageType"]);
            }
            if (HasColumn(dr, "DisplayUnitType"))
            {
                data.DisplayUnitType = (DisplayUnitType)FromDbInteger(dr["DisplayUnitType"]);
            }
            if (HasColumn(dr, "XDataType"))
            {
                data.XDataType = ToXDataType(dr["XDataType"]);
            }
            return data;
        }

        public DbFamilyTypeParamVData CreateFamilyTypeParamValueData(DbDataReader dr)
        {
            return CreateFamilyTypeParamValueData(ToDataRow(dr));
        }

        /// <summary>
        /// 删除一个参数值
        /// </summary>
        public int DeleteFamilyTypeParamValueData(XDataTypes xdataType, string strParamDef_ID, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strSql = "DELETE FROM " + strTableName + " WHERE ParamDef_ID = {0} AND FamilyType_ID = {1} ";
            return m_DataAccess.ExecuteSql(strSql, strParamDef_ID, strFamilyType_ID);
        }

        /// <summary>
        /// 删除族类型的全部参数值
        /// </summary>
        public int DeleteFamilyTypeParamValueDatas(XDataTypes xdataType, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strSql = "DELETE FROM " + strTableName + " WHERE FamilyType_ID = {0} ";
            return m_DataAccess.ExecuteSql(strSql, strFamilyType_ID);
        }

        /// <summary>
        /// 按参数定义ID和族类型ID是否已存在，修改或新增参数值
        /// </summary>
        public int SaveFamilyTypeParamValueInfo(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strSql = "SELECT count(1) FROM " + strTableName + " WHERE ParamDef_ID = {0} AND FamilyType_ID = {1} ";
            object value = m_DataAccess.GetSingleValue(strSql, data.ParamDef_ID, data.FamilyType_ID);
            if (Convert.ToInt32(value) > 0)
            {
                return UpdateFamilyTypeParamValueData(xdataType, data);
            }
            return AddFamilyTypeParamValueData(xdataType, data);
        }

        public int AddFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strSql = @"INSERT INTO " + strTableName + @"(ParamDef_ID,FamilyType_ID,HasValue,StorageValue,StorageValueString,Remark,OperUsrID,OperDate,UpdateUsrID,UpdateDate) 
				VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9})";
            object[] objs = new object[]{data.ParamDef_ID, data.FamilyType_ID, data.HasValue ? 1 : 0, data.StorageValue, data.StorageValueString,
                data.Remark, data.OperUsrID, data.OperDate, data.UpdateUsrID, data.UpdateDate};
            return m_DataAccess.ExecuteSql(strSql, objs);
        }

        public int UpdateFamilyTypeParamValueData(XDataTypes xdataType, DbFamilyTypeParamVData data)
        {
            string strTableName = GetTableName(DbTableTypes.FTypeParamValue, xdataType);
            string strSql = @"UPDATE " + strTableName + @" SET HasValue = {2},StorageValue = {3},StorageValueString = {4},Remark = {5},
            OperUsrID = {6},OperDate = {7},UpdateUsrID = {8},UpdateDate = {9} WHERE ParamDef_ID = {0} AND FamilyType_ID = {1} ";
            object[] objs = new object[]{data.ParamDef_ID, data.FamilyType_ID, data.HasValue ? 1 : 0, data.StorageValue, data.StorageValueString,
                data.Remark, data.OperUsrID, data.OperDate, data.UpdateUsrID, data.UpdateDate};
            return m_DataAccess.ExecuteSql(strSql, objs);
        }
        #endregion
    }
}
