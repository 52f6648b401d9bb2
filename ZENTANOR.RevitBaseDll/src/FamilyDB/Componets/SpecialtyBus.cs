/*
 * Reads and writes specialty records in Base_Specialty_Tb through the injected data access object,
 * which every method casts to SqlDataAccess, so any other implementation makes these calls throw
 * InvalidCastException. SQL text uses indexed placeholders {0}, {1}, … that line up with the
 * positions in the object[] passed with it. SaveSpecialtyInfo is the usual entry point: it fills
 * in a blank key, counts rows with that key, and then hands off to UpdateSpecialtyInfo or
 * AddSpecialtyInfo. GetSpecialtyInfoEntity turns the DataTable from GetSpecialtyInfo into a
 * SpecialtyDataEntity whose fields are all trimmed strings.
 */
using System;
using System.Linq;
using System.Data;
using ZENTANOR.DataAccess;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.FamilyDB.Componets
{
    public class SpecialtyBus : SqlServerConfigBus
    {
        public SpecialtyBus(IDataAccess dataAccess) : base(dataAccess) { }
        public SpecialtyBus(ProviderTypes dataProviderType, string strConnection) : base(dataProviderType, strConnection) { }

        #region 基本查询
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecialtys()
        {
            string sqlText = @"SELECT a.* FROM Base_Specialty_Tb a";
            return ((SqlDataAccess)m_DataAccess).GetDataTable(sqlText);
        }

        /// <summary>
        /// 检查 Name 是否存在
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public bool CheckSpecialtyNameExists(string strName)
        {
            string sqlText = @"SELECT count(1) FROM Base_Specialty_Tb WHERE SpecName = {0} ";
            object[] parameters = { strName };
            return (Convert.ToInt32(((SqlDataAccess)m_DataAccess).GetSingleValue(sqlText, parameters)) > 0);
        }

        /// <summary>
        /// 检查 Name 是否存在
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strID"></param>
        /// <returns></returns>
        public bool CheckSpecialtyNameExists(string strName, string strID)
        {
            // Leaves out the row whose Spec_ID equals strID, so an edited record keeping its own
            // name is not a clash: renaming record X to its current name gives count 0 and false,
            // while another row with that name gives true.
            string sqlText = @"SELECT count(1) FROM Base_Specialty_Tb WHERE SpecName = {0} AND Spec_ID <> {1} ";
            object[] parameters = { strName, strID };
            return (Convert.ToInt32(((SqlDataAccess)m_DataAccess).GetSingleValue(sqlText, parameters)) > 0);
        }

        /// <summary>
        /// 获取 专业 信息
        /// </summary>
        /// <param name="strSpec_ID"></param>
        /// <returns></returns>
        public DataTable GetSpecialtyInfo(string strSpec_ID)
        {
            string sqlText = @"SELECT a.* FROM Base_Specialty_Tb a WHERE a.Spec_ID = {0} ";
            object[] parameters = { strSpec_ID };
            return ((SqlDataAccess)m_DataAccess).GetDataTable(sqlText, parameters);
        }

        /// <summary>
        /// 获取 专业 信息
        /// </summary>
        /// <param name="strSpec_ID"></param>
        /// <returns></returns>
        public SpecialtyDataEntity GetSpecialtyInfoEntity(string strSpec_ID)
        {
            DataTable dt = this.GetSpecialtyInfo(strSpec_ID);
            // Returns null both when the query gives no table and when no row matches, so callers
            // must check for null before using the entity.
            if (dt == null || dt.Rows.Count <= 0) { return null; }
            SpecialtyDataEntity data = new SpecialtyDataEntity();
            // Only the first row is read; Spec_ID is expected to match at most one row.
            DataRow dr = dt.Rows[0];

            // Every column, DataOrder and OperDate included, is stored as a trimmed string; a
            // DBNull column becomes an empty string, because DBNull.ToString() returns "".
            data.Spec_ID = dr["Spec_ID"].ToString().Trim();
            data.SpecName = dr["SpecName"].ToString().Trim();
            data.DataOrder = dr["DataOrder"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.Remark = dr["Remark"].ToString().Trim();

            return data;
        }

        /// <summary>
        /// 删除 专业 信息
        /// </summary>
        /// <param name="strSpec_ID"></param>
        /// <returns></returns>
        public int DeleteSpecialtyInfo(string strSpec_ID)
        {
            string sqlText = @"DELETE FROM Base_Specialty_Tb WHERE Spec_ID = {0} ";
            object[] parameters = { strSpec_ID };
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(sqlText, parameters);
        }

        /// <summary>
        /// 保存 专业 信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int SaveSpecialtyInfo(SpecialtyDataEntity data)
        {
            // A null or whitespace-only key is replaced in the caller's own entity object, so
            // after the call the caller can read the generated key from data.Spec_ID.
            if (data.Spec_ID == null || data.Spec_ID.Trim().Length <= 0)
            {
                data.Spec_ID = GetNewKey();
            }

            string sqlText = @"SELECT count(1) FROM Base_Specialty_Tb a WHERE a.Spec_ID = {0} ";
            object[] parameters = { data.Spec_ID };
            // The result of this existence count picks the path: a key that already exists is
            // updated, anything else is inserted.
            if (Convert.ToInt32(((SqlDataAccess)m_DataAccess).GetSingleValue(sqlText, parameters)) > 0)
            {
                return this.UpdateSpecialtyInfo(data);
            }
            else
            {
                return this.AddSpecialtyInfo(data);
            }
        }

        /// <summary>
        /// 增加 专业 信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int AddSpecialtyInfo(SpecialtyDataEntity data)
        {
            // Repeats Save's key check so that a direct call with a blank key still gets a
            // generated one.
            if (data.Spec_ID == null || data.Spec_ID.Trim().Length <= 0)
            {
                data.Spec_ID = GetNewKey();
            }

            string sqlText = @"INSERT INTO Base_Specialty_Tb(Spec_ID,SpecName,DataOrder,OperUsrID,OperDate,Remark) 
				VALUES({0},{1},{2},{3},{4},{5})";
            // Array order must match the placeholder indexes in the INSERT column list;
            // UpdateSpecialtyInfo builds the same order.
            object[] parameters = { data.Spec_ID, data.SpecName, data.DataOrder, data.OperUsrID, data.OperDate, data.Remark };
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(sqlText, parameters);
        }


        /// <summary>
        /// 修改 专业 信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int UpdateSpecialtyInfo(SpecialtyDataEntity data)
        {
            // {0} is Spec_ID and is used only in the WHERE clause, so the array can keep the same
            // order as in AddSpecialtyInfo; the key itself is never changed.
            string sqlText = @"UPDATE Base_Specialty_Tb SET SpecName = {1},DataOrder = {2},OperUsrID = {3},OperDate = {4},Remark = {5} WHERE Spec_ID = {0} ";
            object[] parameters = { data.Spec_ID, data.SpecName, data.DataOrder, data.OperUsrID, data.OperDate, data.Remark };
            return ((SqlDataAccess)m_DataAccess).ExecuteSql(sqlText, parameters);
        }
        #endregion

    }
}
