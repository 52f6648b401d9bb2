/*
 * Reads and writes family type records and their parameter rows in a SQL database that holds the
 * same logical tables in several prefixed sets (Rfa_, Priv_, His_, Std_), picked by an XDataTypes
 * value. The simple queries get their table name from the inherited GetTableName. The joined
 * parameter queries instead choose a hard-coded table set in a switch and add a constant XDataType
 * column (1, 4, 8, 16 or 32) to every row. Rows come back as DataTables and become
 * DbFamilyTypeData objects through CreateFamilyTypeData, while writes go through
 * SaveFamilyTypeData, which probes the key and then inserts or updates. Each statement carries {n}
 * placeholders that are filled in order from the arguments given to the inherited data access
 * object, which is cast to SqlDataAccess at every call.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ZENTANOR.DataAccess;

using System.Data;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// Adds family-type queries on top of what it inherits from SqlFamilyTypeParamVBus; it keeps no
    /// state of its own and works only through the inherited m_DataAccess and helper methods.
    /// </summary>
    public class SqlFamilyTypeBus : SqlFamilyTypeParamVBus
    {
        /// <summary>
        /// Both constructors only forward to the base class, which owns the data access object that
        /// every method below casts to SqlDataAccess.
        /// </summary>
        public SqlFamilyTypeBus(IDataAccess dataAccess) : base(dataAccess) { }
        public SqlFamilyTypeBus(ProviderTypes dataProviderType, string strConnection) : base(dataProviderType, strConnection) { }

        #region FamilyType类型的方法和函数，包括CRUD，CheckIsExit，CheckIsExit等
        /// <summary>
        /// 获取XDataTypes对应数据表的构件类型信息
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyID">族ID</param>
        public DataTable GetFamilyTypeInfos(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // The enum's integer value is added as a constant XDataType column, so
            // CreateFamilyTypeData can read the source back from each row; for example, Private
            // gives "4 XDataType". Rows are sorted by DataOrder, and ties go to the later OperDate
            // first, which is the same order ChangeToFirst renumbers in.
            string strSql = "SELECT a.*," + (int)xdataType + " XDataType FROM " + strTableName + " a WHERE Family_ID = {0} ORDER BY a.DataOrder,a.OperDate DESC";
            return ((SqlDataAccess)m_DataAccess).GetDataTable(strSql, strFamilyID);
        }
        /// <summary>
        /// 根据族ID获取参数定义集合
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamily_ID">族ID</param>
        public DataTable GetFamilyParamDefInfos2(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            string strSql = String.Empty;
            // Each case reads the family's parameter definitions joined to the family row, so the
            // inner join leaves out a definition whose Family_ID has no family row. Local and
            // ServerLocal read the same Std_ tables and differ only in the XDataType tag, 16
            // versus 32.
            switch (xdataType)
            {
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Public:
                    strSql = @"
                    SELECT a.*,b.*,1 XDataType
                    FROM Rfa_FamilyParamDef_Tb a 
                    JOIN Rfa_Family_Tb b ON a.Family_ID = b.Family_ID
                    where a.Family_ID = {0} ORDER BY a.DataOrder,a.OperDate ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Private:
                    strSql = @"
                    SELECT a.*,b.*,4 XDataType
                    FROM Priv_FamilyParamDef_Tb a 
                    JOIN Priv_Family_Tb b ON a.Family_ID = b.Family_ID
                    where a.Family_ID = {0} ORDER BY a.DataOrder,a.OperDate ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.History:
                    strSql = @"
                    SELECT a.*,b.*,8 XDataType
                    FROM His_FamilyParamDef_Tb a 
                    JOIN His_Family_Tb b ON a.Family_ID = b.Family_ID
                    where a.Family_ID = {0} ORDER BY a.DataOrder,a.OperDate ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Local:
                    strSql = @"
                    SELECT a.*,b.*,16 XDataType
                    FROM Std_FamilyParamDef_Tb a 
                    JOIN Std_Family_Tb b ON a.Family_ID = b.Family_ID
                    where a.Family_ID = {0} ORDER BY a.DataOrder,a.OperDate ";
                    break;
                    case ZENTANOR.RevitBaseDll.Componets.XDataTypes.ServerLocal:
                    strSql = @"
                    SELECT a.*,b.*,32 XDataType
                    FROM Std_FamilyParamDef_Tb a 
                    JOIN Std_Family_Tb b ON a.Family_ID = b.Family_ID
                    where a.Family_ID = {0} ORDER BY a.DataOrder,a.OperDate ";
                    break;
            }
            // The single argument fills the {0} placeholder in the WHERE clause of whichever query
            // the switch chose.
            return ((SqlDataAccess)m_DataAccess).GetDataTable(strSql, strFamily_ID);
        }
        /// <summary>
        /// 获取参数定义集合的数量
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamily_ID">族ID</param>
        public int GetFamilyParamDefInfosCount(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID)
        {
            // The count is the row count of the full joined result, so it includes only
            // definitions that have a matching family row, and it runs the whole query rather than
            // a COUNT.
            DataTable dt = GetFamilyParamDefInfos2(xdataType, strFamily_ID);
            return dt.Rows.Count;
        }

        /// <summary>
        /// 根据族类型ID获取参数集合
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyType_ID">族类型ID</param>
        public DataTable GetFamilyTypeParamInfos(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            string strSql = String.Empty;
            // Each query starts from the values stored for the given type and joins the
            // definition, the family and the type row to each value, so the inner joins drop a
            // value row that is missing any of the three. The family's InCategory is renamed
            // FInCategory so it gets a column name of its own next to b.*, and rows follow the
            // definitions' DataOrder.
            switch (xdataType)
            {
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Public:
                    strSql = @"
                    SELECT a.*,b.*,c.FamilyName,c.InCategory FInCategory,c.Version,d.FamilyTypeName,1 XDataType 
                    FROM Rfa_FamilyTypeParamValue_Tb a 
                    JOIN Rfa_FamilyParamDef_Tb b ON a.ParamDef_ID = b.ParamDef_ID
                    JOIN Rfa_Family_Tb c ON b.Family_ID = c.Family_ID
                    JOIN Rfa_FamilyType_Tb d ON a.FamilyType_ID = d.FamilyType_ID
                    WHERE a.FamilyType_ID = {0} ORDER BY b.DataOrder ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Private:
                    strSql = @"
                    SELECT a.*,b.*,c.FamilyName,c.InCategory FInCategory,c.Version,d.FamilyTypeName,4 XDataType 
                    FROM Priv_FamilyTypeParamValue_Tb a 
                    JOIN Priv_FamilyParamDef_Tb b ON a.ParamDef_ID = b.ParamDef_ID
                    JOIN Priv_Family_Tb c ON b.Family_ID = c.Family_ID
                    JOIN Priv_FamilyType_Tb d ON a.FamilyType_ID = d.FamilyType_ID
                    WHERE a.FamilyType_ID = {0} ORDER BY b.DataOrder ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.History:
                    strSql = @"
                    SELECT a.*,b.*,c.FamilyName,c.InCategory FInCategory,c.Version,d.FamilyTypeName,8 XDataType
                    FROM His_FamilyTypeParamValue_Tb a 
                    JOIN His_FamilyParamDef_Tb b ON a.ParamDef_ID = b.ParamDef_ID
                    JOIN His_Family_Tb c ON b.Family_ID = c.Family_ID
                    JOIN His_FamilyType_Tb d ON a.FamilyType_ID = d.FamilyType_ID
                    WHERE a.FamilyType_ID = {0} ORDER BY b.DataOrder ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Local:
                    strSql = @"
                    SELECT a.*,b.*,c.FamilyName,c.InCategory FInCategory,c.Version,d.FamilyTypeName,16 XDataType 
                    FROM Std_FamilyTypeParamValue_Tb a 
                    JOIN Std_FamilyParamDef_Tb b ON a.ParamDef_ID = b.ParamDef_ID
                    JOIN Std_Family_Tb c ON b.Family_ID = c.Family_ID
                    JOIN Std_FamilyType_Tb d ON a.FamilyType_ID = d.FamilyType_ID
                    WHERE a.FamilyType_ID = {0} ORDER BY b.DataOrder ";
                    break;
                    // Like the Local case, this one reads the Std_ tables, and only the XDataType
                    // constant tells the two sources apart in the result.
                    case ZENTANOR.RevitBaseDll.Componets.XDataTypes.ServerLocal:
                    strSql = @"
                    SELECT a.*,b.*,c.FamilyName,c.InCategory FInCategory,c.Version,d.FamilyTypeName,32 XDataType 
                    FROM Std_FamilyTypeParamValue_Tb a 
                    JOIN Std_FamilyParamDef_Tb b ON a.ParamDef_ID = b.ParamDef_ID
                    JOIN Std_Family_Tb c ON b.Family_ID = c.Family_ID
                    JOIN Std_FamilyType_Tb d ON a.FamilyType_ID = d.FamilyType_ID
                    WHERE a.FamilyType_ID = {0} ORDER BY b.DataOrder ";
                    break;
            }
            return ((SqlDataAccess)m_DataAccess).GetDataTable(strSql, strFamilyType_ID);
        }
        /// <summary>
        /// 根据族ID，获取族类型集合
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyID">族ID</param>
        public List<DbFamilyTypeData> GetFamilyTypeDatas(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID)
        {
            // Each row of GetFamilyTypeInfos becomes one object, kept in the same
            // DataOrder/OperDate order. A family with no types gives an empty list, not null.
            List<DbFamilyTypeData> lstFamilyTypeData = new List<DbFamilyTypeData>();
            DataTable dt = GetFamilyTypeInfos(xdataType, strFamilyID);
            foreach (DataRow dr in dt.Rows)
            {
                lstFamilyTypeData.Add(CreateFamilyTypeData(dr));
            }
            return lstFamilyTypeData;
        }
        /// <summary>
        /// 检查族类型名称是否存在
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyTypeName">族类型名称</param>
        /// <param name="strFamilyType_ID">族类型ID</param>
        /// <param name="strFamily_ID">族ID</param>
        public bool CheckFamilyTypeNameExists(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyTypeName, string strFamilyType_ID, string strFamily_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // The FamilyType_ID <> {1} term leaves out the record being edited, so saving a type
            // under its own unchanged name is not reported as a clash, and names are compared only
            // within one family. Example: family F has types "A" (id 1) and "B" (id 2); checking
            // "A" with id 1 counts 0 (false), and checking "A" with id 2 counts 1 (true).
            string strSql = "SELECT count(1) FROM " + strTableName + " a WHERE FamilyTypeName = {0} AND FamilyType_ID <> {1} AND Family_ID = {2} ";
            object[] objs = { strFamilyTypeName, strFamilyType_ID, strFamily_ID };
            object value = ((SqlDataAccess)m_DataAccess).GetSingleValue(strSql, objs);
            // Convert.ToInt32 turns the scalar COUNT result into an int, and any positive count
            // means another type of the same family already uses the name.
            return Convert.ToInt32(value) > 0;
        }
        #endregion

        #region 增删改
        /// <summary>
        /// 根据族类型ID取族类型信息
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyType_ID">族类型ID</param>
        public DataTable GetFamilyTypeInfo(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // Unlike GetFamilyTypeInfos, this query adds no XDataType column, so objects built
            // from its rows keep the property's default XDataType.
            string strsql = "SELECT a.* FROM " + strTableName + " a WHERE a.FamilyType_ID = {0} ";
            object[] objs = { strFamilyType_ID };
            return ((SqlDataAccess)m_DataAccess).GetDataTable(strsql, objs);
        }
        /// <summary>
        /// 根据族类型名称取族类型信息
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamily_ID">父ID</param>
        /// <param name="strFamilyTypeName">族类型名称</param>
        public DataTable GetFamilyTypeInfo(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamily_ID, string strFamilyTypeName)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // The lookup uses family and name together, because type names are only checked for
            // uniqueness within one family. If several rows match, the GetFamilyTypeData overload
            // below uses only the first.
            string strsql = "SELECT a.* FROM " + strTableName + " a WHERE a.Family_ID = {0} AND a.FamilyTypeName = {1} ";
            object[] objs = { strFamily_ID, strFamilyTypeName };
            return ((SqlDataAccess)m_DataAccess).GetDataTable(strsql, objs);
        }
        /// <summary>
        /// 取族类型参数信息
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyID">族ID</param>
        /// <param name="strFamilyTypeID">族类型ID</param>
        public DataTable GetFamilyTypeParams(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID, string strFamilyTypeID)
        {
            string strSql = String.Empty;
            // Each case reads every definition of the family together with the value stored for
            // the given type, and the inner join skips a definition that has no value row for that
            // type.
            switch (xdataType)
            {
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Public:
                    strSql = @"
                    select a.*,b.*,1 XDataType       
                    from Rfa_FamilyParamDef_Tb a
                    join Rfa_FamilyTypeParamValue_Tb b on a.ParamDef_ID = b.ParamDef_ID
                    where a.Family_ID = {0} and b.FamilyType_ID = {1} ORDER BY a.DataOrder ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Private:
                    strSql = @"
                    select a.*,b.*,4 XDataType
                    from Priv_FamilyParamDef_Tb a
                    join Priv_FamilyTypeParamValue_Tb b on a.ParamDef_ID = b.ParamDef_ID
                    where a.Family_ID = {0} and b.FamilyType_ID = {1} ORDER BY a.DataOrder ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.History:
                    strSql = @"
                    select a.*,b.*,8 XDataType
                    from His_FamilyParamDef_Tb a
                    join His_FamilyTypeParamValue_Tb b on a.ParamDef_ID = b.ParamDef_ID
                    where a.Family_ID = {0} and b.FamilyType_ID = {1} ORDER BY a.DataOrder ";
                    break;
                case ZENTANOR.RevitBaseDll.Componets.XDataTypes.Local:
                    strSql = @"
                    select a.*,b.*,16 XDataType       
                    from Std_FamilyParamDef_Tb a
                    join Std_FamilyTypeParamValue_Tb b on a.ParamDef_ID = b.ParamDef_ID
                    where a.Family_ID = {0} and b.FamilyType_ID = {1} ORDER BY a.DataOrder ";
                    break;
                    case ZENTANOR.RevitBaseDll.Componets.XDataTypes.ServerLocal:
                    strSql = @"
                    select a.*,b.*,32 XDataType       
                    from Std_FamilyParamDef_Tb a
                    join Std_FamilyTypeParamValue_Tb b on a.ParamDef_ID = b.ParamDef_ID
                    where a.Family_ID = {0} and b.FamilyType_ID = {1} ORDER BY a.DataOrder ";
                    break;
            }
            // The two arguments fill {0} (family ID) and {1} (family type ID) in that order.
            return ((SqlDataAccess)m_DataAccess).GetDataTable(strSql, strFamilyID, strFamilyTypeID);
        }
        /// <summary>
        /// 根据族类型ID，获取DbFamilyTypeData对象
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyType_ID">族类型ID</param>
        /// <returns></returns>
        public DbFamilyTypeData GetFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            DataTable dt = GetFamilyTypeInfo(xdataType, strFamilyType_ID);
            // A missing row gives null instead of an exception, so callers must check the result
            // before using it.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            return CreateFamilyTypeData(dt.Rows[0]);
        }
        /// <summary>
        /// 根据族ID和族类型名称，获取DbFamilyTypeData对象
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyID">族ID</param>
        /// <param name="strTypeName">族类型名称</param>
        /// <returns></returns>
        public DbFamilyTypeData GetFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyID, string strTypeName)
        {
            DataTable dt = GetFamilyTypeInfo(xdataType, strFamilyID, strTypeName);
            // An empty name lookup also gives null, and when a name matches more than one row only
            // the first row is turned into an object.
            if (dt == null || dt.Rows.Count <= 0)
            {
                return null;
            }

            return CreateFamilyTypeData(dt.Rows[0]);
        }
        /// <summary>
        /// 将指定族类型设置为第一个
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="dbFamilyType">构件族类型</param>
        /// <returns></returns>
        public bool ChangeToFirst(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData dbFamilyType)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // Reads the family's types in their current display order, using the same ORDER BY as
            // GetFamilyTypeInfos, so the other types keep their relative order after renumbering.
            string strsql = "SELECT FamilyType_ID FROM " + strTableName + " WHERE Family_ID = {0} ORDER BY DataOrder,OperDate DESC";
            object[] objs = null;
            DataTable dt = ((SqlDataAccess)m_DataAccess).GetDataTable(strsql, dbFamilyType.Family_ID);
            int orderIndex = 0;
            // Every other type gets DataOrder 1, 2, 3 … in turn, with one UPDATE per row, which
            // leaves 0 free for the chosen type. Example: with A(0), B(1), C(2) and C chosen, A
            // becomes 1, B becomes 2, C is skipped, and the final statement sets C to 0, giving C,
            // A, B.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strFamilyTypeID = dt.Rows[i]["FamilyType_ID"].ToString();
                if (strFamilyTypeID == dbFamilyType.FamilyType_ID)
                {
                    continue;
                }
                orderIndex++;
                strsql = "UPDATE " + strTableName + " SET DataOrder = {1} WHERE FamilyType_ID = {0} ";
                // The key goes first to match {0} in the WHERE clause, and the new order goes
                // second as {1}.
                objs = new object[] { strFamilyTypeID, orderIndex };
                ((SqlDataAccess)m_DataAccess).ExecuteSql(strsql, objs);
            }
            strsql = "UPDATE " + strTableName + " SET DataOrder = {1} WHERE FamilyType_ID = {0} ";
            objs = new object[] { dbFamilyType.FamilyType_ID, 0 };
            // The return value reports only whether the chosen type's own update touched a row;
            // the results of the renumbering updates before it are not checked.
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(strsql, objs) > 0;
        }
        /// <summary>
        /// 创建族类型对象
        /// </summary>
        /// <param name="dr"></param>
        public DbFamilyTypeData CreateFamilyTypeData(DataRow dr)
        {
            // Each column is read by name, so the row must contain all eight listed columns.
            // ToString().Trim() turns a DBNull into an empty string, and DataOrder and IsShow go
            // through the inherited FromDbInteger and FromDbBool converters.
            DbFamilyTypeData famiyTypeData = new DbFamilyTypeData();
            famiyTypeData.FamilyType_ID = dr["FamilyType_ID"].ToString().Trim();
            famiyTypeData.FamilyTypeName = dr["FamilyTypeName"].ToString().Trim();
            famiyTypeData.DisplayName = dr["DisplayName"].ToString().Trim();
            famiyTypeData.Family_ID = dr["Family_ID"].ToString().Trim();
            famiyTypeData.DataOrder = FromDbInteger(dr["DataOrder"]);
            famiyTypeData.IsShow = FromDbBool(dr["IsShow"]);
            famiyTypeData.OperUsrID = dr["OperUsrID"].ToString().Trim();
            famiyTypeData.OperDate = dr["OperDate"].ToString().Trim();
            // XDataType exists only when the query added it as a constant column, as
            // GetFamilyTypeInfos does; otherwise the property keeps its default.
            if (dr.Table.Columns.Contains("XDataType"))
            {
                famiyTypeData.XDataType = ToXDataType(dr["XDataType"]);
            }
            return famiyTypeData;
        }
        /// <summary>
        /// 创建族类型对象
        /// </summary>
        /// <param name="dr"></param>
        public DbFamilyTypeData CreateFamilyTypeData(DbDataReader dr)
        {
            // Reads the same columns as the DataRow overload, but from the reader's current row,
            // so the reader must already be positioned on a row by Read.
            DbFamilyTypeData famiyTypeData = new DbFamilyTypeData();
            famiyTypeData.FamilyType_ID = dr["FamilyType_ID"].ToString().Trim();
            famiyTypeData.FamilyTypeName = dr["FamilyTypeName"].ToString().Trim();
            famiyTypeData.DisplayName = dr["DisplayName"].ToString().Trim();
            famiyTypeData.Family_ID = dr["Family_ID"].ToString().Trim();
            famiyTypeData.DataOrder = FromDbInteger(dr["DataOrder"]);
            famiyTypeData.IsShow = FromDbBool(dr["IsShow"]);
            famiyTypeData.OperUsrID = dr["OperUsrID"].ToString().Trim();
            famiyTypeData.OperDate = dr["OperDate"].ToString().Trim();
            // A reader has no Columns collection, so the column check goes through GetSchemaTable,
            // which holds one row per result column with the column's name in ColumnName.
            DataTable dt = dr.GetSchemaTable();
            if (dt.Select("ColumnName = 'XDataType'").Length > 0)
            {
                famiyTypeData.XDataType = ToXDataType(dr["XDataType"]);
            }
            return famiyTypeData;
        }
        /// <summary>
        /// 删除族类型的数据
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyType_ID">族类型ID</param>
        public int DeleteFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // Only the type row itself is deleted by this statement. The return value is the
            // affected row count, which is 0 when the ID does not exist.
            string strSql = "DELETE FROM " + strTableName + " WHERE FamilyType_ID = {0} ";
            object[] objs = { strFamilyType_ID };
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(strSql, objs);
        }
        /// <summary>
        /// 保存或新增族类型数据
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="data">族类型数据</param>
        public int SaveFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData data)
        {
            // A null or blank key is replaced with GetNewKey on the caller's own object, so after
            // the call data.FamilyType_ID holds the key that was written.
            if (data.FamilyType_ID == null || data.FamilyType_ID.Trim().Length <= 0)
            {
                data.FamilyType_ID = GetNewKey();
            }
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            string strSql = "SELECT count(1) FROM " + strTableName + " WHERE FamilyType_ID = {0} ";
            object[] objs = { data.FamilyType_ID };
            // The existence probe decides the path: a count above 0 updates the existing row, and
            // 0 inserts a new one. Either way, the affected row count of that statement is
            // returned.
            object value = ((SqlDataAccess)m_DataAccess).GetSingleValue(strSql, objs);
            if (Convert.ToInt32(value) > 0)
            {
                return UpdateFamilyTypeData(xdataType, data);
            }
            else
            {
                return AddFamilyTypeData(xdataType, data);
            }
        }
        /// <summary>
        /// 添加族类型数据
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="data">族类型数据</param>
        public int AddFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData data)
        {
            // The key check is repeated here because AddFamilyTypeData is public and can be called
            // without going through SaveFamilyTypeData.
            if (data.FamilyType_ID == null || data.FamilyType_ID.Trim().Length <= 0)
            {
                data.FamilyType_ID = GetNewKey();
            }
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            string strSql = @"INSERT INTO "+ strTableName + @"(FamilyType_ID,FamilyTypeName,DisplayName,Family_ID,IsShow,DataOrder,OperUsrID,OperDate) 
				VALUES({0},{1},{2},{3},{4},{5},{6},{7})";
            // The array order matches the column list and placeholders {0} to {7}. IsShow is
            // written as 1 or 0, and OperDate is written as the string the object carries.
            object[] objs=new object[]{data.FamilyType_ID, data.FamilyTypeName, data.DisplayName,
                data.Family_ID, data.IsShow ? 1:0, data.DataOrder, data.OperUsrID, data.OperDate};
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(strSql, objs);
        }
        /// <summary>
        /// 修改族类型数据
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="data">族类型数据</param>
        public int UpdateFamilyTypeData(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, DbFamilyTypeData data)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            // The key sits at {0} in the WHERE clause, so the argument array has the same order as
            // in the insert. Family_ID is among the updated columns, so an update can also move a
            // type to another family.
            string strsql = @"UPDATE "+ strTableName + @" SET FamilyTypeName = {1},DisplayName = {2},Family_ID = {3},
            IsShow = {4},DataOrder = {5},OperUsrID = {6},OperDate = {7} WHERE FamilyType_ID = {0} ";
            object[] objs=new object[]{data.FamilyType_ID, data.FamilyTypeName, data.DisplayName,
                data.Family_ID, data.IsShow ? 1:0, data.DataOrder, data.OperUsrID, data.OperDate};
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(strsql, objs);
        }
        /// <summary>
        /// 修改族类型数据操作时间
        /// </summary>
        /// <param name="xdataType">数据来源类型：1公有数据，2生产计划数据，4私有数据，8历史数据</param>
        /// <param name="strFamilyType_ID">族类型ID</param>
        public int UpdateFamilyTypeDataOperDate(ZENTANOR.RevitBaseDll.Componets.XDataTypes xdataType, string strFamilyType_ID)
        {
            string strTableName = GetTableName(DbTableTypes.FamilyType, xdataType);
            string strSql = "UPDATE " + strTableName + " SET OperDate = {1} WHERE FamilyType_ID = {0} ";
            // The new time comes from DateTime.Now.ToString(), which is the local clock formatted
            // with the current culture, and it is stored as that string.
            object[] objs=new object[]{strFamilyType_ID, DateTime.Now.ToString()};
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(strSql, objs);
        }
        #endregion
    }
}
