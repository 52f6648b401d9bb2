using System;
using System.Data;
using ZENTANOR.DataAccess;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// Users and departments of the family library server (Base_User_Tb, Base_Dept_Tb): login,
    /// user records and department lookup.
    /// </summary>
    public class RoleBus : SqlServerConfigBus
    {
        public RoleBus(IDataAccess dataAccess) : base(dataAccess) { }
        public RoleBus(ProviderTypes dataProviderType, string strConnection) : base(dataProviderType, strConnection) { }

        private const string USERSELECT = @"SELECT a.*,b.DeptName,c.SpecName FROM Base_User_Tb a
            LEFT JOIN Base_Dept_Tb b ON a.Dept_ID = b.Dept_ID
            LEFT JOIN Base_Specialty_Tb c ON a.Spec_ID = c.Spec_ID ";

        /// <summary>
        /// 用户登录：按登录名找用户，检查是否禁用和密码（存储形式，空密码只配空密码）。
        /// 成功时返回用户信息，否则返回null，strMessage为原因
        /// </summary>
        public UserDataEntity UserLogin(string strUsrName, string strPassword, out string strMessage)
        {
            DataTable dt = m_DataAccess.GetDataTable(USERSELECT + "WHERE a.UsrName = {0} ", strUsrName);
            if (dt.Rows.Count <= 0)
            {
                strMessage = "用户名或密码错误！";
                return null;
            }
            UserDataEntity data = CreateUserData(dt.Rows[0]);
            if (data.IsEnable == "0")
            {
                strMessage = "该用户已被禁用！";
                return null;
            }
            if ((data.UsrPassword ?? string.Empty) != (strPassword ?? string.Empty))
            {
                strMessage = "用户名或密码错误！";
                return null;
            }
            strMessage = string.Empty;
            return data;
        }

        private static UserDataEntity CreateUserData(DataRow dr)
        {
            UserDataEntity data = new UserDataEntity();
            data.Usr_ID = dr["Usr_ID"].ToString().Trim();
            data.Dept_ID = dr["Dept_ID"].ToString().Trim();
            data.DeptName = dr["DeptName"].ToString().Trim();
            data.UsrName = dr["UsrName"].ToString().Trim();
            data.CnName = dr["CnName"].ToString().Trim();
            data.UsrPassword = dr["UsrPassword"].ToString().Trim();
            data.Sex = dr["Sex"].ToString().Trim();
            data.Spec_ID = dr["Spec_ID"].ToString().Trim();
            data.SpecName = dr["SpecName"].ToString().Trim();
            data.IsEnable = dr["IsEnable"].ToString().Trim();
            data.EnableDate = dr["EnableDate"].ToString().Trim();
            data.IsOnline = dr["IsOnline"].ToString().Trim();
            data.WorkPath = dr["WorkPath"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.Remark = dr["Remark"].ToString().Trim();
            return data;
        }

        /// <summary>
        /// 用户的工作目录，用户不存在时为空串
        /// </summary>
        public string GetUserWorkPath(string strUsrID)
        {
            object value = m_DataAccess.GetSingleValue("SELECT WorkPath FROM Base_User_Tb WHERE Usr_ID = {0} ", strUsrID ?? string.Empty);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }

        public bool CheckUserNameExists(string strUsrName)
        {
            return Convert.ToInt32(m_DataAccess.GetSingleValue("SELECT count(1) FROM Base_User_Tb WHERE UsrName = {0} ", strUsrName)) > 0;
        }

        public bool CheckUserNameExists(string strUsrName, string strUsrID)
        {
            return Convert.ToInt32(m_DataAccess.GetSingleValue("SELECT count(1) FROM Base_User_Tb WHERE UsrName = {0} AND Usr_ID <> {1} ", strUsrName, strUsrID)) > 0;
        }

        /// <summary>
        /// 保存用户：空ID时取新键并新增，否则修改
        /// </summary>
        public int SaveUserInfo(UserDataEntity data)
        {
            string strSql;
            if (data.Usr_ID == null || data.Usr_ID.Trim().Length <= 0)
            {
                data.Usr_ID = GetNewKey();
                strSql = @"INSERT INTO Base_User_Tb(Usr_ID,Dept_ID,UsrName,CnName,UsrPassword,Sex,Spec_ID,IsEnable,WorkPath,OperUsrID,OperDate,Remark)
                    VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})";
            }
            else
            {
                strSql = @"UPDATE Base_User_Tb SET Dept_ID = {1},UsrName = {2},CnName = {3},UsrPassword = {4},Sex = {5},Spec_ID = {6},IsEnable = {7},
                    WorkPath = {8},OperUsrID = {9},OperDate = {10},Remark = {11} WHERE Usr_ID = {0} ";
            }
            object[] values = { data.Usr_ID, data.Dept_ID, data.UsrName, data.CnName, data.UsrPassword, data.Sex, data.Spec_ID,
                data.IsEnable, data.WorkPath, data.OperUsrID, ToDbDate(data.OperDate), data.Remark };
            return m_DataAccess.ExecuteSql(strSql, values);
        }

        private static object ToDbDate(string value)
        {
            DateTime date;
            return DateTime.TryParse(value, out date) ? date.ToString("yyyy-MM-dd HH:mm:ss") : null;
        }

        /// <summary>
        /// 全部部门，按DataOrder排序
        /// </summary>
        public DataTable GetDeptInfos()
        {
            return m_DataAccess.GetDataTable("SELECT a.* FROM Base_Dept_Tb a ORDER BY a.DataOrder");
        }

        /// <summary>
        /// 部门信息，不存在时为null
        /// </summary>
        public DeptDataEntity GetDeptInfoEntity(string strDeptID)
        {
            DataTable dt = m_DataAccess.GetDataTable("SELECT a.*,(SELECT count(1) FROM Base_Dept_Tb b WHERE b.SuperID = a.Dept_ID) ChildCount FROM Base_Dept_Tb a WHERE a.Dept_ID = {0} ", strDeptID);
            if (dt.Rows.Count <= 0) return null;
            DataRow dr = dt.Rows[0];
            DeptDataEntity data = new DeptDataEntity();
            data.Dept_ID = dr["Dept_ID"].ToString().Trim();
            data.SuperID = dr["SuperID"].ToString().Trim();
            data.DeptName = dr["DeptName"].ToString().Trim();
            data.ShortName = dr["ShortName"].ToString().Trim();
            data.DataOrder = dr["DataOrder"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.Remark = dr["Remark"].ToString().Trim();
            data.ChildCount = Convert.ToInt32(dr["ChildCount"]);
            return data;
        }
    }
}
