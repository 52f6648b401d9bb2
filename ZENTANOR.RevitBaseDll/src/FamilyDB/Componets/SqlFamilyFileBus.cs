using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll.DataService;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// The whole data access of the family library on one connection: classes, families,
    /// parameter definitions, types and their values (from the base classes), family files,
    /// locks and the history store. Every table is chosen by the data source type, so one
    /// instance serves the public, private, history and local tables of its database. Class
    /// paths and levels are worked out here rather than by database functions, so the same
    /// statements run on SQL Server and on SQLite.
    /// </summary>
    public class SqlFamilyFileBus : SqlFamilyTypeBus
    {
        public SqlFamilyFileBus(IDataAccess dataAccess) : base(dataAccess) { }
        public SqlFamilyFileBus(ProviderTypes dataProviderType, string strConnection) : base(dataProviderType, strConnection) { }

        #region 分类目录
        /// <summary>
        /// 分类查询：每行带下级分类数、族数和数据来源类型
        /// </summary>
        private string ClassSelect(XDataTypes xdataType)
        {
            string strClass = GetTableName(DbTableTypes.Class, xdataType);
            string strFamily = GetTableName(DbTableTypes.Family, xdataType);
            return "SELECT a.*,(SELECT count(1) FROM " + strClass + " b WHERE b.SuperID = a.Class_ID) ChildCount,(SELECT count(1) FROM "
                + strFamily + " b WHERE b.Class_ID = a.Class_ID) FamilyCount," + (int)xdataType + " XDataType FROM " + strClass + " a ";
        }

        private List<DbClassData> CreateClassDatas(DataTable dt)
        {
            List<DbClassData> list = new List<DbClassData>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(CreateClassData(dr));
            }
            return list;
        }

        /// <summary>
        /// 获取分类数据实体组（Std_ZentanorCategory_Tb）
        /// </summary>
        public List<DbTCategoryData> GetDbTCategoryDatas()
        {
            DataTable dt = m_DataAccess.GetDataTable("SELECT a.* FROM Std_ZentanorCategory_Tb a ORDER BY a.DataOrder");
            List<DbTCategoryData> list = new List<DbTCategoryData>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new DbTCategoryData
                {
                    ZentanorCategory = FromDbInteger(dr["ZentanorCategory"]),
                    ZentanorCategoryName = dr["ZentanorCategoryName"].ToString().Trim(),
                    DataOrder = FromDbInteger(dr["DataOrder"])
                });
            }
            return list;
        }

        public DbClassData CreateClassData(DataRow dr)
        {
            DbClassData data = new DbClassData();
            data.Class_ID = dr["Class_ID"].ToString().Trim();
            data.ClassName = dr["ClassName"].ToString().Trim();
            data.LevelID = dr["LevelID"].ToString().Trim();
            data.SuperID = dr["SuperID"].ToString().Trim();
            data.ZentanorCategory = FromDbInteger(dr["ZentanorCategory"]);
            data.InCategory = (BuiltInCategory)FromDbInteger(dr["InCategory"]);
            data.IsShow = FromDbBool(dr["IsShow"]);
            data.IsDefault = FromDbBool(dr["IsDefault"]);
            data.DataOrder = FromDbInteger(dr["DataOrder"]);
            data.Spec_ID = dr["Spec_ID"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.ModifyUsrID = dr["ModifyUsrID"].ToString().Trim();
            data.ModifyDate = dr["ModifyDate"].ToString().Trim();
            data.Remark = dr["Remark"] == DBNull.Value ? null : dr["Remark"].ToString().Trim();
            if (HasColumn(dr, "ChildCount")) data.ChildCount = FromDbInteger(dr["ChildCount"]);
            if (HasColumn(dr, "FamilyCount")) data.FamilyCount = FromDbInteger(dr["FamilyCount"]);
            if (HasColumn(dr, "ClassPath")) data.ClassPath = dr["ClassPath"].ToString();
            if (HasColumn(dr, "XDataType")) data.XDataType = ToXDataType(dr["XDataType"]);
            return data;
        }

        public DbClassData CreateClassData(DbDataReader dr)
        {
            return CreateClassData(ToDataRow(dr));
        }

        public DataTable GetClassInfo(XDataTypes xdataType, string strClassID)
        {
            return m_DataAccess.GetDataTable(ClassSelect(xdataType) + "WHERE a.Class_ID = {0} ", strClassID);
        }

        public DbClassData GetClassData(XDataTypes xdataType, string strClassID)
        {
            DataTable dt = GetClassInfo(xdataType, strClassID);
            return dt.Rows.Count > 0 ? CreateClassData(dt.Rows[0]) : null;
        }

        public DataTable GetClass(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            return m_DataAccess.GetDataTable(ClassSelect(xdataType) + "WHERE a.SuperID = {0} AND a.ClassName = {1} ", strSuperID ?? string.Empty, strClassName);
        }

        public DbClassData GetClassData(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            DataTable dt = GetClass(xdataType, strSuperID, strClassName);
            return dt.Rows.Count > 0 ? CreateClassData(dt.Rows[0]) : null;
        }

        /// <summary>
        /// 获取指定上级的分类，按DataOrder排序
        /// </summary>
        public DataTable GetClasss(XDataTypes xdataType, string strSuperID)
        {
            return m_DataAccess.GetDataTable(ClassSelect(xdataType) + "WHERE a.SuperID = {0} ORDER BY a.DataOrder,a.ClassName", strSuperID ?? string.Empty);
        }

        public List<DbClassData> GetClassDatas(XDataTypes xdataType, string strSuperID)
        {
            return CreateClassDatas(GetClasss(xdataType, strSuperID));
        }

        /// <summary>
        /// 获取指定级别组的分类：组号记在Remark中，如"CLASSLEVELS=3"
        /// </summary>
        public List<DbClassData> GetClassDatasByGroup(XDataTypes xdataType, int intGroup)
        {
            DataTable dt = m_DataAccess.GetDataTable(ClassSelect(xdataType) + "WHERE a.Remark = {0} ORDER BY a.DataOrder", DbClassData.ClassLevelsPrefix + intGroup);
            return CreateClassDatas(dt);
        }

        /// <summary>
        /// 指定分类的全部下级分类：先全部直接下级，再逐级向下
        /// </summary>
        public DbClassData[] GetALLClassDatas(XDataTypes xdataType, string strClassID)
        {
            List<DbClassData> result = new List<DbClassData>();
            List<DbClassData> level = GetClassDatas(xdataType, strClassID);
            while (level.Count > 0)
            {
                result.AddRange(level);
                List<DbClassData> next = new List<DbClassData>();
                foreach (DbClassData data in level)
                {
                    next.AddRange(GetClassDatas(xdataType, data.Class_ID));
                }
                level = next;
            }
            return result.ToArray();
        }

        /// <summary>
        /// 指定分类的全部上级分类，从根分类起
        /// </summary>
        public List<DbClassData> GetParentClassDatas(XDataTypes xdataType, string strClassID)
        {
            List<DbClassData> list = new List<DbClassData>();
            DbClassData data = GetClassData(xdataType, strClassID);
            while (data != null && !string.IsNullOrEmpty(data.SuperID) && !list.Exists(p => p.Class_ID == data.SuperID))
            {
                data = GetClassData(xdataType, data.SuperID);
                if (data != null) list.Insert(0, data);
            }
            return list;
        }

        /// <summary>
        /// 分类路径：从根分类起的分类名，以"\"分隔，如"公有库\建筑"；分类不存在时为空串
        /// </summary>
        public string GetClassPath(XDataTypes xdataType, string strClassID)
        {
            DbClassData data = GetClassData(xdataType, strClassID);
            if (data == null) return string.Empty;
            List<string> names = GetParentClassDatas(xdataType, strClassID).Select(p => p.ClassName).ToList();
            names.Add(data.ClassName);
            return string.Join("\\", names);
        }

        /// <summary>
        /// 给分类表加上ClassPath列
        /// </summary>
        private DataTable AddClassPaths(XDataTypes xdataType, DataTable dt)
        {
            dt.Columns.Add("ClassPath", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                dr["ClassPath"] = GetClassPath(xdataType, dr["Class_ID"].ToString().Trim());
            }
            return dt;
        }

        public DataTable GetClassPathById(XDataTypes xdataType, string strClassID)
        {
            return AddClassPaths(xdataType, GetClassInfo(xdataType, strClassID));
        }

        public DataTable GetClassPaths(XDataTypes xdataType)
        {
            return AddClassPaths(xdataType, m_DataAccess.GetDataTable(ClassSelect(xdataType) + "ORDER BY a.LevelID"));
        }

        public DataTable GetClassPaths(XDataTypes xdataType, string strSuperID)
        {
            return AddClassPaths(xdataType, GetClasss(xdataType, strSuperID));
        }

        /// <summary>
        /// 按分类路径（分类名以"\"分隔）查找分类，不存在时为null
        /// </summary>
        public DbClassData ExistsClassPath(XDataTypes xdataType, string strClassPath)
        {
            if (string.IsNullOrEmpty(strClassPath)) return null;
            string[] names = strClassPath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            List<DbClassData> candidates = CreateClassDatas(m_DataAccess.GetDataTable(ClassSelect(xdataType) + "WHERE a.SuperID IS NULL OR a.SuperID = ''"));
            DbClassData found = null;
            foreach (string name in names)
            {
                found = candidates.Find(p => p.ClassName == name);
                if (found == null) return null;
                candidates = GetClassDatas(xdataType, found.Class_ID);
            }
            return found;
        }

        public string GetCnName(string strUserID)
        {
            object value = m_DataAccess.GetSingleValue("SELECT CnName FROM Base_User_Tb WHERE Usr_ID = {0} ", strUserID);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }

        /// <summary>
        /// 模糊查询分类目录：分类名包含strClassName，strZentanorCategory不为空时还须属于该分类
        /// </summary>
        public DataTable QueryClassies(XDataTypes xdataType, string strZentanorCategory, string strClassName)
        {
            string strSql = ClassSelect(xdataType) + "WHERE a.ClassName LIKE {0} ";
            List<object> values = new List<object> { "%" + (strClassName ?? string.Empty) + "%" };
            if (!string.IsNullOrEmpty(strZentanorCategory))
            {
                strSql += "AND a.ZentanorCategory = {1} ";
                values.Add(Convert.ToInt32(strZentanorCategory));
            }
            return m_DataAccess.GetDataTable(strSql + "ORDER BY a.LevelID", values);
        }

        public bool CheckClassNameExists(XDataTypes xdataType, string strSuperID, string strClassName)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Class, xdataType) + " WHERE SuperID = {0} AND ClassName = {1} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strSuperID ?? string.Empty, strClassName)) > 0;
        }

        public bool CheckClassNameExists(XDataTypes xdataType, string strSuperID, string strClassName, string strClassID)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Class, xdataType) + " WHERE SuperID = {0} AND ClassName = {1} AND Class_ID <> {2} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strSuperID ?? string.Empty, strClassName, strClassID)) > 0;
        }

        /// <summary>
        /// 分类的级别ID：从根分类起的分类ID，以"-"分隔，如"PUBLIC-Rfa_JZ"
        /// </summary>
        private string GetClassLevelID(XDataTypes xdataType, string strSuperID, string strClassID)
        {
            if (string.IsNullOrEmpty(strSuperID)) return strClassID;
            DbClassData parent = GetClassData(xdataType, strSuperID);
            if (parent == null) return strClassID;
            string strParentLevel = string.IsNullOrEmpty(parent.LevelID) ? parent.Class_ID : parent.LevelID;
            return strParentLevel + "-" + strClassID;
        }

        public int SaveClassData(XDataTypes xdataType, DbClassData data)
        {
            if (data.Class_ID == null || data.Class_ID.Trim().Length <= 0)
            {
                data.Class_ID = GetNewKey();
            }
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Class, xdataType) + " WHERE Class_ID = {0} ";
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, data.Class_ID)) > 0)
            {
                return UpdateClassData(xdataType, data);
            }
            return AddClassData(xdataType, data);
        }

        /// <summary>
        /// 添加分类；空ID取新键，空级别ID由上级的级别ID得到
        /// </summary>
        public int AddClassData(XDataTypes xdataType, DbClassData data)
        {
            if (data.Class_ID == null || data.Class_ID.Trim().Length <= 0)
            {
                data.Class_ID = GetNewKey();
            }
            if (string.IsNullOrEmpty(data.LevelID))
            {
                data.LevelID = GetClassLevelID(xdataType, data.SuperID, data.Class_ID);
            }
            string strSql = "INSERT INTO " + GetTableName(DbTableTypes.Class, xdataType) + @"(Class_ID,ClassName,LevelID,SuperID,ZentanorCategory,InCategory,IsShow,IsDefault,DataOrder,Spec_ID,OperUsrID,OperDate,ModifyUsrID,ModifyDate,Remark)
                VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14})";
            return m_DataAccess.ExecuteSql(strSql, ClassValues(data));
        }

        public int UpdateClassData(XDataTypes xdataType, DbClassData data)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.Class, xdataType) + @" SET ClassName = {1},LevelID = {2},SuperID = {3},ZentanorCategory = {4},
                InCategory = {5},IsShow = {6},IsDefault = {7},DataOrder = {8},Spec_ID = {9},OperUsrID = {10},OperDate = {11},ModifyUsrID = {12},ModifyDate = {13},Remark = {14}
                WHERE Class_ID = {0} ";
            return m_DataAccess.ExecuteSql(strSql, ClassValues(data));
        }

        private static object[] ClassValues(DbClassData data)
        {
            return new object[] { data.Class_ID, data.ClassName, data.LevelID, data.SuperID ?? string.Empty, data.ZentanorCategory, (int)data.InCategory,
                data.IsShow ? 1 : 0, data.IsDefault ? 1 : 0, data.DataOrder, data.Spec_ID, data.OperUsrID, data.OperDate, data.ModifyUsrID, data.ModifyDate, data.Remark };
        }

        /// <summary>
        /// 重算全部分类的级别ID
        /// </summary>
        public void UpdateClassLevel(XDataTypes xdataType)
        {
            DataTable dt = m_DataAccess.GetDataTable("SELECT Class_ID FROM " + GetTableName(DbTableTypes.Class, xdataType) + " WHERE SuperID IS NULL OR SuperID = ''");
            UpdateClassLevel(xdataType, dt.Rows.Cast<DataRow>().Select(r => r["Class_ID"].ToString().Trim()).ToArray());
        }

        public void UpdateClassLevel(XDataTypes xdataType, DbClassData[] classIds)
        {
            UpdateClassLevel(xdataType, classIds.Select(p => p.Class_ID).ToArray());
        }

        /// <summary>
        /// 重算分类及其全部下级分类的级别ID
        /// </summary>
        public void UpdateClassLevel(XDataTypes xdataType, string classId)
        {
            DbClassData data = GetClassData(xdataType, classId);
            if (data == null) return;
            string strTable = GetTableName(DbTableTypes.Class, xdataType);
            string strLevelID = GetClassLevelID(xdataType, data.SuperID, data.Class_ID);
            m_DataAccess.ExecuteSql("UPDATE " + strTable + " SET LevelID = {1} WHERE Class_ID = {0} ", data.Class_ID, strLevelID);
            foreach (DbClassData child in GetALLClassDatas(xdataType, classId))
            {
                m_DataAccess.ExecuteSql("UPDATE " + strTable + " SET LevelID = {1} WHERE Class_ID = {0} ", child.Class_ID,
                    GetClassLevelID(xdataType, child.SuperID, child.Class_ID));
            }
        }

        public void UpdateClassLevel(XDataTypes xdataType, string[] classIds)
        {
            foreach (string classId in classIds)
            {
                UpdateClassLevel(xdataType, classId);
            }
        }

        /// <summary>
        /// 更新本地库（Std_表）中分类的级别
        /// </summary>
        public void UpdateClassLevelSQLite(string[] classIds)
        {
            UpdateClassLevel(XDataTypes.Local, classIds);
        }

        /// <summary>
        /// 删除分类及其全部下级分类和它们的族；返回错误信息，成功时为空串
        /// </summary>
        public string DeleteClassData(XDataTypes xdataType, string strClassID, IFileService dataService)
        {
            List<string> classIds = new List<string> { strClassID };
            classIds.AddRange(GetALLClassDatas(xdataType, strClassID).Select(p => p.Class_ID));
            bool ownTransaction = !m_DataAccess.IsStarted;
            if (ownTransaction) m_DataAccess.BeginTransaction();
            try
            {
                string strFamilyTable = GetTableName(DbTableTypes.Family, xdataType);
                foreach (string classId in classIds)
                {
                    DataTable dt = m_DataAccess.GetDataTable("SELECT Family_ID FROM " + strFamilyTable + " WHERE Class_ID = {0} ", classId);
                    string[] familyIds = dt.Rows.Cast<DataRow>().Select(r => r["Family_ID"].ToString().Trim()).ToArray();
                    if (familyIds.Length > 0)
                    {
                        string strError = DeleteFamilyDatas(xdataType, familyIds, dataService, false, true);
                        if (!string.IsNullOrEmpty(strError)) throw new Exception(strError);
                    }
                    m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.Class, xdataType) + " WHERE Class_ID = {0} ", classId);
                }
                if (ownTransaction) m_DataAccess.CommitTransaction();
                return string.Empty;
            }
            catch (Exception ex)
            {
                if (ownTransaction) m_DataAccess.RollbackTransaction();
                return ex.Message;
            }
        }

        /// <summary>
        /// 分类及其全部下级分类中各族的文件，按分类分组；数据来源取分类实体的XDataType
        /// </summary>
        public void GetClassDownloadInfos(DbClassData dbClass, out Dictionary<DbClassData, DbFamilyFileData[]> items)
        {
            items = new Dictionary<DbClassData, DbFamilyFileData[]>();
            XDataTypes xdataType = dbClass.XDataType;
            List<DbClassData> classes = new List<DbClassData> { dbClass };
            classes.AddRange(GetALLClassDatas(xdataType, dbClass.Class_ID));
            foreach (DbClassData data in classes)
            {
                List<DbFamilyData> familys = GetFamilyDatas(xdataType, data.Class_ID);
                items[data] = GetFamilyFileDatas(xdataType, familys.ToArray()).ToArray();
            }
        }
        #endregion

        #region 族
        /// <summary>
        /// 族查询：带主文件（序号0）的路径、图片、下载次数和所在分类名
        /// </summary>
        private string FamilySelect(XDataTypes xdataType)
        {
            string strFamily = GetTableName(DbTableTypes.Family, xdataType);
            string strFile = GetTableName(DbTableTypes.FamilyFile, xdataType);
            if (xdataType == XDataTypes.History)
            {
                // The history table keeps the source family's data type in its own XDataType
                // column, and has no class table of its own.
                return "SELECT a.*,f.SavePath,f.Picture2d,f.PictureSm,f.DownloadTimes FROM " + strFamily + " a LEFT JOIN " + strFile
                    + " f ON a.Family_ID = f.Family_ID AND f.SerialNo = 0 ";
            }
            string strClass = GetTableName(DbTableTypes.Class, xdataType);
            // The local store has no history table, so its families have no history count.
            string strHistoryCount = (xdataType == XDataTypes.Local || xdataType == XDataTypes.ServerLocal) ? "0"
                : "(SELECT count(1) FROM His_Family_Tb h WHERE h.SrcFamily_ID = a.Family_ID)";
            return "SELECT a.*,f.SavePath,f.Picture2d,f.PictureSm,f.DownloadTimes,c.ClassName," + strHistoryCount + " HistoryCount,"
                + (int)xdataType + " XDataType FROM " + strFamily + " a LEFT JOIN " + strFile + " f ON a.Family_ID = f.Family_ID AND f.SerialNo = 0 LEFT JOIN "
                + strClass + " c ON a.Class_ID = c.Class_ID ";
        }

        public DbFamilyData CreateFamilyData(DataRow dr)
        {
            DbFamilyData data = new DbFamilyData();
            data.Family_ID = dr["Family_ID"].ToString().Trim();
            data.FamilyName = dr["FamilyName"].ToString().Trim();
            data.DisplayName = dr["DisplayName"].ToString().Trim();
            data.Class_ID = dr["Class_ID"].ToString().Trim();
            data.Version = dr["Version"].ToString().Trim();
            data.InCategory = (BuiltInCategory)FromDbInteger(dr["InCategory"]);
            data.TypeNameRegex = dr["TypeNameRegex"].ToString().Trim();
            data.IsShow = FromDbBool(dr["IsShow"]);
            data.IsDefault = FromDbBool(dr["IsDefault"]);
            data.DataOrder = FromDbInteger(dr["DataOrder"]);
            data.Spec_ID = dr["Spec_ID"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.UpdateUsrID = dr["UpdateUsrID"].ToString().Trim();
            data.UpdateDate = dr["UpdateDate"].ToString().Trim();
            data.Remark = dr["Remark"].ToString().Trim();
            if (HasColumn(dr, "SrcFamily_ID"))
            {
                data.SrcFamily_ID = dr["SrcFamily_ID"].ToString().Trim();
                data.DbXDataType = dr["XDataType"].ToString().Trim();
                data.XDataType = XDataTypes.History;
            }
            else if (HasColumn(dr, "XDataType"))
            {
                data.XDataType = ToXDataType(dr["XDataType"]);
            }
            if (HasColumn(dr, "ClassName")) data.ClassName = dr["ClassName"].ToString().Trim();
            if (HasColumn(dr, "HistoryCount")) data.HistoryCount = dr["HistoryCount"].ToString();
            if (HasColumn(dr, "SavePath")) data.SavePath = dr["SavePath"].ToString().Trim();
            if (HasColumn(dr, "Picture2d")) data.Picture2d = dr["Picture2d"].ToString().Trim();
            if (HasColumn(dr, "PictureSm")) data.PictureSm = dr["PictureSm"].ToString().Trim();
            if (HasColumn(dr, "DownloadTimes")) data.DownloadTimes = dr["DownloadTimes"].ToString().Trim();
            if (HasColumn(dr, "Locked"))
            {
                data.Locked = dr["Locked"].ToString().Trim();
                data.BeginTime = dr["BeginTime"].ToString().Trim();
                data.LockUsrID = dr["LockUsrID"].ToString().Trim();
                data.LockedRemark = dr["LockedRemark"].ToString().Trim();
                data.OperCnName = dr["OperCnName"].ToString().Trim();
            }
            return data;
        }

        public List<DbFamilyData> CreateFamilyData(DataTable table)
        {
            List<DbFamilyData> list = new List<DbFamilyData>();
            foreach (DataRow dr in table.Rows)
            {
                list.Add(CreateFamilyData(dr));
            }
            return list;
        }

        public DbFamilyData CreateFamilyData(DbDataReader dr)
        {
            return CreateFamilyData(ToDataRow(dr));
        }

        public DataTable GetFamilyInfo(XDataTypes xdataType, string strFamily_ID)
        {
            return m_DataAccess.GetDataTable(FamilySelect(xdataType) + "WHERE a.Family_ID = {0} ", strFamily_ID);
        }

        public DbFamilyData GetFamilyData(XDataTypes xdataType, string strFamily_ID)
        {
            DataTable dt = GetFamilyInfo(xdataType, strFamily_ID);
            return dt.Rows.Count > 0 ? CreateFamilyData(dt.Rows[0]) : null;
        }

        public DataTable GetFamilys(XDataTypes xdataType)
        {
            return m_DataAccess.GetDataTable(FamilySelect(xdataType) + "ORDER BY a.DataOrder,a.FamilyName");
        }

        public DataTable GetFamilys(XDataTypes xdataType, string strClassID)
        {
            return m_DataAccess.GetDataTable(FamilySelect(xdataType) + "WHERE a.Class_ID = {0} ORDER BY a.DataOrder,a.FamilyName", strClassID);
        }

        public List<DbFamilyData> GetFamilyDatas(XDataTypes xdataType, string strClassID)
        {
            return CreateFamilyData(GetFamilys(xdataType, strClassID));
        }

        /// <summary>
        /// 指定分类（不含下级分类）中的族数
        /// </summary>
        public int GetFamilyCount(XDataTypes xdataType, string strClassID)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE Class_ID = {0} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strClassID));
        }

        /// <summary>
        /// 族的历史版本（His_Family_Tb中源族为该族的记录），新的在前
        /// </summary>
        public List<DbFamilyData> GetFamilyHistoryDatas(string strOwnerFamilyID)
        {
            DataTable dt = m_DataAccess.GetDataTable(FamilySelect(XDataTypes.History) + "WHERE a.SrcFamily_ID = {0} ORDER BY a.OperDate DESC", strOwnerFamilyID);
            return CreateFamilyData(dt);
        }

        /// <summary>
        /// 由客户端文件名（本地服务器相对目录全名称）取族ID，找不到时为空串
        /// </summary>
        public string GetFamilyId(XDataTypes xdataType, string strShortClientFile)
        {
            string strSql = "SELECT Family_ID FROM " + GetTableName(DbTableTypes.FamilyFileClient, xdataType) + " WHERE FileName = {0} ";
            object value = m_DataAccess.GetSingleValue(strSql, strShortClientFile);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString().Trim();
        }

        /// <summary>
        /// 模糊查询族：分类级别ID以LevelID开头（含下级分类），族名或显示名包含关键字
        /// </summary>
        public DataTable QueryFamilies(XDataTypes xdataType, string strLevelID, string strKeywords)
        {
            string strSql = FamilySelect(xdataType) + "WHERE 1 = 1 ";
            List<object> values = new List<object>();
            if (!string.IsNullOrEmpty(strLevelID) && xdataType != XDataTypes.History)
            {
                strSql += "AND c.LevelID LIKE {" + values.Count + "} ";
                values.Add(strLevelID + "%");
            }
            if (!string.IsNullOrEmpty(strKeywords))
            {
                strSql += "AND (a.FamilyName LIKE {" + values.Count + "} OR a.DisplayName LIKE {" + values.Count + "}) ";
                values.Add("%" + strKeywords + "%");
            }
            return m_DataAccess.GetDataTable(strSql + "ORDER BY a.DataOrder,a.FamilyName", values);
        }

        public DataTable QueryFamilies(QueryData queryData)
        {
            return QueryFamilies(queryData.XDataType, queryData.LevelID, queryData.Keywords);
        }

        public List<DbFamilyData> QueryFamilyDatas(QueryData queryData)
        {
            return CreateFamilyData(QueryFamilies(queryData));
        }

        public bool CheckFamilyNameExists(XDataTypes xdataType, string strClassID, string strFamilyName)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE Class_ID = {0} AND FamilyName = {1} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strClassID, strFamilyName)) > 0;
        }

        public bool CheckFamilyNameExists(XDataTypes xdataType, string strClassID, string strFamilyName, string strFamilyID)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE Class_ID = {0} AND FamilyName = {1} AND Family_ID <> {2} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strClassID, strFamilyName, strFamilyID)) > 0;
        }

        public bool CheckFamilyNameExists2(XDataTypes xdataType, string strFamilyName)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE FamilyName = {0} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strFamilyName)) > 0;
        }

        public bool CheckFamilyNameExists2(XDataTypes xdataType, string strFamilyName, string strFamilyID)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE FamilyName = {0} AND Family_ID <> {1} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strFamilyName, strFamilyID)) > 0;
        }

        public int SaveFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            if (data.Family_ID == null || data.Family_ID.Trim().Length <= 0)
            {
                data.Family_ID = GetNewKey();
            }
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE Family_ID = {0} ";
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, data.Family_ID)) > 0)
            {
                return UpdateFamilyData(xdataType, data);
            }
            return AddFamilyData(xdataType, data);
        }

        public int AddFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            if (data.Family_ID == null || data.Family_ID.Trim().Length <= 0)
            {
                data.Family_ID = GetNewKey();
            }
            string strSql = "INSERT INTO " + GetTableName(DbTableTypes.Family, xdataType) + @"(Family_ID,FamilyName,DisplayName,Class_ID,Version,InCategory,TypeNameRegex,IsShow,IsDefault,DataOrder,Spec_ID,OperUsrID,OperDate,UpdateUsrID,UpdateDate,Remark)
                VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15})";
            return m_DataAccess.ExecuteSql(strSql, FamilyValues(data));
        }

        public int UpdateFamilyData(XDataTypes xdataType, DbFamilyData data)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.Family, xdataType) + @" SET FamilyName = {1},DisplayName = {2},Class_ID = {3},Version = {4},InCategory = {5},
                TypeNameRegex = {6},IsShow = {7},IsDefault = {8},DataOrder = {9},Spec_ID = {10},OperUsrID = {11},OperDate = {12},UpdateUsrID = {13},UpdateDate = {14},Remark = {15}
                WHERE Family_ID = {0} ";
            return m_DataAccess.ExecuteSql(strSql, FamilyValues(data));
        }

        /// <summary>
        /// 只修改族名和族大类
        /// </summary>
        public int UpdateFamilyData(XDataTypes xdataType, string strFamilyID, string strFamilyName, int intInCategory)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.Family, xdataType) + " SET FamilyName = {1},InCategory = {2} WHERE Family_ID = {0} ";
            return m_DataAccess.ExecuteSql(strSql, strFamilyID, strFamilyName, intInCategory);
        }

        private static object[] FamilyValues(DbFamilyData data)
        {
            return new object[] { data.Family_ID, data.FamilyName, data.DisplayName, data.Class_ID, data.Version, (int)data.InCategory, data.TypeNameRegex,
                data.IsShow ? 1 : 0, data.IsDefault ? 1 : 0, data.DataOrder, data.Spec_ID, data.OperUsrID, data.OperDate, data.UpdateUsrID, data.UpdateDate, data.Remark };
        }

        /// <summary>
        /// 删除族记录及其参数定义、类型、类型参数值和文件记录（不删除服务器上的文件）
        /// </summary>
        public int DeleteFamilyData(XDataTypes xdataType, string strFamily_ID)
        {
            string strTypeTable = GetTableName(DbTableTypes.FamilyType, xdataType);
            m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.FTypeParamValue, xdataType) + " WHERE FamilyType_ID IN (SELECT FamilyType_ID FROM "
                + strTypeTable + " WHERE Family_ID = {0}) ", strFamily_ID);
            m_DataAccess.ExecuteSql("DELETE FROM " + strTypeTable + " WHERE Family_ID = {0} ", strFamily_ID);
            m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " WHERE Family_ID = {0} ", strFamily_ID);
            DeleteFamilyFileData(xdataType, strFamily_ID);
            return m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.Family, xdataType) + " WHERE Family_ID = {0} ", strFamily_ID);
        }

        /// <summary>
        /// 删除多个族；deleteFileRecordAndServerFile时也删除文件记录所指的文件（族、别名和图片）。
        /// 返回错误信息，成功时为空串；transaction时全部删除在一个事务中，出错则全部撤销
        /// </summary>
        public string DeleteFamilyDatas(XDataTypes xdataType, string[] listFamilyIDs, IFileService dataService, bool transaction, bool deleteFileRecordAndServerFile)
        {
            List<DbFamilyFileData> files = deleteFileRecordAndServerFile ? GetFamilyFileDatas(xdataType, listFamilyIDs) : new List<DbFamilyFileData>();
            bool ownTransaction = transaction && !m_DataAccess.IsStarted;
            if (ownTransaction) m_DataAccess.BeginTransaction();
            try
            {
                foreach (string strFamilyID in listFamilyIDs)
                {
                    if (DeleteFamilyData(xdataType, strFamilyID) < 0)
                    {
                        throw new Exception("删除族失败：" + strFamilyID);
                    }
                }
                if (ownTransaction) m_DataAccess.CommitTransaction();
            }
            catch (Exception ex)
            {
                if (ownTransaction) m_DataAccess.RollbackTransaction();
                return ex.Message;
            }
            if (dataService != null)
            {
                foreach (DbFamilyFileData file in files)
                {
                    foreach (string strFile in new[] { file.FullFileName, file.FullAlias, file.FullPicture2d, file.FullPicture3d, file.FullPictureSm })
                    {
                        if (!string.IsNullOrEmpty(strFile) && dataService.ExistsFile(strFile))
                        {
                            dataService.DeleteFile(strFile);
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 把族及其参数定义、类型、参数值和文件记录复制为历史版本（新ID），源族ID记在SrcFamily_ID。
        /// 返回错误信息，成功时为空串
        /// </summary>
        public string SendFamilyIntoHistory(XDataTypes xdataType, string strFamilyID, out string strNewFamilyID)
        {
            strNewFamilyID = string.Empty;
            DbFamilyData family = GetFamilyData(xdataType, strFamilyID);
            if (family == null)
            {
                return "族不存在：" + strFamilyID;
            }
            bool ownTransaction = !m_DataAccess.IsStarted;
            if (ownTransaction) m_DataAccess.BeginTransaction();
            try
            {
                string strNewID = GetNewKey();
                string strSql = @"INSERT INTO His_Family_Tb(Family_ID,FamilyName,DisplayName,Class_ID,Version,InCategory,TypeNameRegex,IsShow,IsDefault,DataOrder,Spec_ID,OperUsrID,OperDate,UpdateUsrID,UpdateDate,Remark,SrcFamily_ID,XDataType)
                    VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17})";
                family.Family_ID = strNewID;
                List<object> values = new List<object>(FamilyValues(family)) { strFamilyID, (int)xdataType };
                if (m_DataAccess.ExecuteSql(strSql, values) <= 0) throw new Exception("族存入历史失败");

                Dictionary<string, string> paramIds = new Dictionary<string, string>();
                foreach (DbFamilyParamDefData def in GetFamilyParamDefDatas(xdataType, strFamilyID))
                {
                    string strOldID = def.ParamDef_ID;
                    def.ParamDef_ID = GetNewKey();
                    def.Family_ID = strNewID;
                    AddFamilyParamDefData(XDataTypes.History, def);
                    paramIds[strOldID] = def.ParamDef_ID;
                }
                foreach (DbFamilyTypeData type in GetFamilyTypeDatas(xdataType, strFamilyID))
                {
                    List<DbFamilyTypeParamVData> typeValues = GetFamilyTypeParamValueDatas(xdataType, type.FamilyType_ID);
                    type.FamilyType_ID = GetNewKey();
                    type.Family_ID = strNewID;
                    AddFamilyTypeData(XDataTypes.History, type);
                    foreach (DbFamilyTypeParamVData value in typeValues)
                    {
                        string strParamID;
                        if (!paramIds.TryGetValue(value.ParamDef_ID, out strParamID)) continue;
                        value.ParamDef_ID = strParamID;
                        value.FamilyType_ID = type.FamilyType_ID;
                        AddFamilyTypeParamValueData(XDataTypes.History, value);
                    }
                }
                foreach (DbFamilyFileData file in GetFamilyFileDatas(xdataType, strFamilyID))
                {
                    file.Family_ID = strNewID;
                    AddFamilyFileData(XDataTypes.History, file);
                }
                if (ownTransaction) m_DataAccess.CommitTransaction();
                strNewFamilyID = strNewID;
                return string.Empty;
            }
            catch (Exception ex)
            {
                if (ownTransaction) m_DataAccess.RollbackTransaction();
                return ex.Message;
            }
        }
        #endregion

        #region 族参数定义
        public DbFamilyParamDefData CreateFamilyParamDefData(DataRow dr)
        {
            DbFamilyParamDefData data = new DbFamilyParamDefData();
            data.ParamDef_ID = dr["ParamDef_ID"].ToString().Trim();
            data.Family_ID = dr["Family_ID"].ToString().Trim();
            data.IsShared = FromDbBool(dr["IsShared"]);
            data.DefName = dr["DefName"].ToString().Trim();
            data.DisplayName = dr["DisplayName"].ToString().Trim();
            data.DefBuiltInParameter = (BuiltInParameter)FromDbInteger(dr["DefBuiltInParameter"]);
            data.DefParameterGroup = (BuiltInParameterGroup)FromDbInteger(dr["DefParameterGroup"]);
            data.DefParameterType = (ParameterType)FromDbInteger(dr["DefParameterType"]);
            data.DefVisible = FromDbBool(dr["DefVisible"]);
            data.DefIsReadOnly = FromDbBool(dr["DefIsReadOnly"]);
            data.StorageType = (StorageType)FromDbInteger(dr["StorageType"]);
            data.DisplayUnitType = (DisplayUnitType)FromDbInteger(dr["DisplayUnitType"]);
            data.IsInstance = FromDbBool(dr["IsInstance"]);
            data.Formula = dr["Formula"].ToString();
            data.IsParameterLockable = FromDbBool(dr["IsParameterLockable"]);
            data.IsParameterLocked = FromDbBool(dr["IsParameterLocked"]);
            data.IsDeterminedByFormula = FromDbBool(dr["IsDeterminedByFormula"]);
            data.IsReadOnly = FromDbBool(dr["IsReadOnly"]);
            data.IsReporting = FromDbBool(dr["IsReporting"]);
            data.CanAssignFormula = FromDbBool(dr["CanAssignFormula"]);
            data.GUID = dr["GUID"].ToString().Trim();
            data.DefaultValue = dr["DefaultValue"] == DBNull.Value ? null : dr["DefaultValue"].ToString();
            string strRangValue = dr["RangValue"].ToString();
            data.RangValue = strRangValue.Length > 0 ? strRangValue.Split(',') : null;
            data.IsNormer = FromDbBool(dr["IsNormer"]);
            data.IsShow = FromDbBool(dr["IsShow"]);
            data.DataOrder = FromDbInteger(dr["DataOrder"]);
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.UpdateUsrID = dr["UpdateUsrID"].ToString().Trim();
            data.UpdateDate = dr["UpdateDate"].ToString().Trim();
            if (HasColumn(dr, "XDataType")) data.XDataType = ToXDataType(dr["XDataType"]);
            return data;
        }

        public DbFamilyParamDefData CreateFamilyParamDefData(DbDataReader dr)
        {
            return CreateFamilyParamDefData(ToDataRow(dr));
        }

        public DataTable GetFamilyParamDefInfo(XDataTypes xdataType, string strParamDef_ID)
        {
            string strSql = "SELECT a.*," + (int)xdataType + " XDataType FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " a WHERE a.ParamDef_ID = {0} ";
            return m_DataAccess.GetDataTable(strSql, strParamDef_ID);
        }

        public DataTable GetFamilyParamDefInfos(XDataTypes xdataType)
        {
            string strSql = "SELECT a.*," + (int)xdataType + " XDataType FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " a ORDER BY a.Family_ID,a.DataOrder";
            return m_DataAccess.GetDataTable(strSql);
        }

        public DataTable GetFamilyParamDefInfos(XDataTypes xdataType, string strFamily_ID)
        {
            string strSql = "SELECT a.*," + (int)xdataType + " XDataType FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " a WHERE a.Family_ID = {0} ORDER BY a.DataOrder,a.OperDate";
            return m_DataAccess.GetDataTable(strSql, strFamily_ID);
        }

        public DbFamilyParamDefData GetFamilyParamDefData(XDataTypes xdataType, string strParamDef_ID)
        {
            DataTable dt = GetFamilyParamDefInfo(xdataType, strParamDef_ID);
            return dt.Rows.Count > 0 ? CreateFamilyParamDefData(dt.Rows[0]) : null;
        }

        public List<DbFamilyParamDefData> GetFamilyParamDefDatas(XDataTypes xdataType, string strFamily_ID)
        {
            List<DbFamilyParamDefData> list = new List<DbFamilyParamDefData>();
            foreach (DataRow dr in GetFamilyParamDefInfos(xdataType, strFamily_ID).Rows)
            {
                list.Add(CreateFamilyParamDefData(dr));
            }
            return list;
        }

        public bool CheckFamilyParamDefNameExists(XDataTypes xdataType, string strName)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " WHERE DefName = {0} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strName)) > 0;
        }

        public bool CheckFamilyParamDefNameExists(XDataTypes xdataType, string strName, string strID)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " WHERE DefName = {0} AND ParamDef_ID <> {1} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strName, strID)) > 0;
        }

        public int SaveFamilyParamDefInfo(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            if (data.ParamDef_ID == null || data.ParamDef_ID.Trim().Length <= 0)
            {
                data.ParamDef_ID = GetNewKey();
            }
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " WHERE ParamDef_ID = {0} ";
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, data.ParamDef_ID)) > 0)
            {
                return UpdateFamilyParamDefData(xdataType, data);
            }
            return AddFamilyParamDefData(xdataType, data);
        }

        public int AddFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            if (data.ParamDef_ID == null || data.ParamDef_ID.Trim().Length <= 0)
            {
                data.ParamDef_ID = GetNewKey();
            }
            string strSql = "INSERT INTO " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + @"(ParamDef_ID,Family_ID,IsShared,DefName,DisplayName,DefBuiltInParameter,DefParameterGroup,
                DefParameterType,DefVisible,DefIsReadOnly,StorageType,DisplayUnitType,IsInstance,Formula,IsParameterLockable,IsParameterLocked,IsDeterminedByFormula,IsReadOnly,
                IsReporting,CanAssignFormula,GUID,DefaultValue,RangValue,IsNormer,IsShow,DataOrder,OperUsrID,OperDate,UpdateUsrID,UpdateDate)
                VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29})";
            return m_DataAccess.ExecuteSql(strSql, ParamDefValues(data));
        }

        public int UpdateFamilyParamDefData(XDataTypes xdataType, DbFamilyParamDefData data)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + @" SET Family_ID = {1},IsShared = {2},DefName = {3},DisplayName = {4},
                DefBuiltInParameter = {5},DefParameterGroup = {6},DefParameterType = {7},DefVisible = {8},DefIsReadOnly = {9},StorageType = {10},DisplayUnitType = {11},
                IsInstance = {12},Formula = {13},IsParameterLockable = {14},IsParameterLocked = {15},IsDeterminedByFormula = {16},IsReadOnly = {17},IsReporting = {18},
                CanAssignFormula = {19},GUID = {20},DefaultValue = {21},RangValue = {22},IsNormer = {23},IsShow = {24},DataOrder = {25},OperUsrID = {26},OperDate = {27},
                UpdateUsrID = {28},UpdateDate = {29} WHERE ParamDef_ID = {0} ";
            return m_DataAccess.ExecuteSql(strSql, ParamDefValues(data));
        }

        private static object[] ParamDefValues(DbFamilyParamDefData data)
        {
            return new object[] { data.ParamDef_ID, data.Family_ID, data.IsShared ? 1 : 0, data.DefName, data.DisplayName, (int)data.DefBuiltInParameter,
                (int)data.DefParameterGroup, (int)data.DefParameterType, data.DefVisible ? 1 : 0, data.DefIsReadOnly ? 1 : 0, (int)data.StorageType,
                (int)data.DisplayUnitType, data.IsInstance ? 1 : 0, data.Formula, data.IsParameterLockable ? 1 : 0, data.IsParameterLocked ? 1 : 0,
                data.IsDeterminedByFormula ? 1 : 0, data.IsReadOnly ? 1 : 0, data.IsReporting ? 1 : 0, data.CanAssignFormula ? 1 : 0, data.GUID,
                data.DefaultValue, data.RangValue == null ? null : string.Join(",", data.RangValue), data.IsNormer ? 1 : 0, data.IsShow ? 1 : 0,
                data.DataOrder, data.OperUsrID, data.OperDate, data.UpdateUsrID, data.UpdateDate };
        }

        /// <summary>
        /// 删除参数定义及其各类型的参数值
        /// </summary>
        public int DeleteFamilyParamDefData(XDataTypes xdataType, string strParamDef_ID)
        {
            m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.FTypeParamValue, xdataType) + " WHERE ParamDef_ID = {0} ", strParamDef_ID);
            return m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.FamilyParamDef, xdataType) + " WHERE ParamDef_ID = {0} ", strParamDef_ID);
        }
        #endregion

        #region 族文件
        public DbFamilyFileData CreateFamilyFileData(DataRow dr)
        {
            DbFamilyFileData data = new DbFamilyFileData();
            data.Family_ID = dr["Family_ID"].ToString().Trim();
            data.SerialNo = FromDbInteger(dr["SerialNo"]);
            data.FileName = dr["FileName"].ToString().Trim();
            data.Alias = dr["Alias"].ToString().Trim();
            data.FileSize = dr["FileSize"] == DBNull.Value ? 0 : Convert.ToInt64(dr["FileSize"]);
            data.SavePath = dr["SavePath"].ToString().Trim();
            data.Server_ID = dr["Server_ID"].ToString().Trim();
            data.Picture2d = dr["Picture2d"].ToString().Trim();
            data.Picture3d = dr["Picture3d"].ToString().Trim();
            data.PictureSm = dr["PictureSm"].ToString().Trim();
            data.Remark = dr["Remark"].ToString().Trim();
            data.DownloadTimes = dr["DownloadTimes"].ToString().Trim();
            if (HasColumn(dr, "XDataType")) data.XDataType = ToXDataType(dr["XDataType"]);
            return data;
        }

        public DbFamilyFileData CreateFamilyFileData(DbDataReader dr)
        {
            return CreateFamilyFileData(ToDataRow(dr));
        }

        private string FileSelect(XDataTypes xdataType)
        {
            return "SELECT a.*," + (int)xdataType + " XDataType FROM " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " a ";
        }

        public DataTable GetFamilyFileInfo(XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return m_DataAccess.GetDataTable(FileSelect(xdataType) + "WHERE a.Family_ID = {0} AND a.SerialNo = {1} ", strFamily_ID, Convert.ToInt32(strSerialNo));
        }

        public DataTable GetFamilyFileInfos(XDataTypes xdataType)
        {
            return m_DataAccess.GetDataTable(FileSelect(xdataType) + "ORDER BY a.Family_ID,a.SerialNo");
        }

        public DataTable GetFamilyFileInfos(XDataTypes xdataType, string strFamilyId)
        {
            return m_DataAccess.GetDataTable(FileSelect(xdataType) + "WHERE a.Family_ID = {0} ORDER BY a.SerialNo", strFamilyId);
        }

        public DataTable GetFamilyFileInfos(XDataTypes xdataType, string[] familyIds)
        {
            DataTable result = null;
            foreach (string strFamilyId in familyIds)
            {
                DataTable dt = GetFamilyFileInfos(xdataType, strFamilyId);
                if (result == null) result = dt;
                else result.Merge(dt);
            }
            return result ?? m_DataAccess.GetDataTable(FileSelect(xdataType) + "WHERE 1 = 0");
        }

        /// <summary>
        /// 族文件记录中出现过的文件扩展名
        /// </summary>
        public DataTable GetFamilyFileExtends(XDataTypes xdataType)
        {
            DataTable result = new DataTable();
            result.Columns.Add("Extend", typeof(string));
            foreach (DataRow dr in GetFamilyFileInfos(xdataType).Rows)
            {
                string strExtend = System.IO.Path.GetExtension(dr["FileName"].ToString().Trim()).ToLower();
                if (strExtend.Length > 0 && result.Select("Extend = '" + strExtend.Replace("'", "''") + "'").Length == 0)
                {
                    result.Rows.Add(strExtend);
                }
            }
            return result;
        }

        public DbFamilyFileData GetFamilyFileData(XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            DataTable dt = GetFamilyFileInfo(xdataType, strFamily_ID, strSerialNo);
            return dt.Rows.Count > 0 ? CreateFamilyFileData(dt.Rows[0]) : null;
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, string strFamilyId)
        {
            List<DbFamilyFileData> list = new List<DbFamilyFileData>();
            foreach (DataRow dr in GetFamilyFileInfos(xdataType, strFamilyId).Rows)
            {
                list.Add(CreateFamilyFileData(dr));
            }
            return list;
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, string[] familyIds)
        {
            List<DbFamilyFileData> list = new List<DbFamilyFileData>();
            foreach (string strFamilyId in familyIds)
            {
                list.AddRange(GetFamilyFileDatas(xdataType, strFamilyId));
            }
            return list;
        }

        public List<DbFamilyFileData> GetFamilyFileDatas(XDataTypes xdataType, DbFamilyData[] familyIds)
        {
            return GetFamilyFileDatas(xdataType, familyIds.Select(p => p.Family_ID).ToArray());
        }

        public bool CheckFamilyFileNameExists(XDataTypes xdataType, string strName)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " WHERE FileName = {0} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strName)) > 0;
        }

        public bool CheckFamilyFileNameExists(XDataTypes xdataType, string strName, string strID)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " WHERE FileName = {0} AND Family_ID <> {1} ";
            return Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, strName, strID)) > 0;
        }

        public int SaveFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            string strSql = "SELECT count(1) FROM " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " WHERE Family_ID = {0} AND SerialNo = {1} ";
            if (Convert.ToInt32(m_DataAccess.GetSingleValue(strSql, data.Family_ID, data.SerialNo)) > 0)
            {
                return UpdateFamilyFileData(xdataType, data);
            }
            return AddFamilyFileData(xdataType, data);
        }

        public int AddFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            string strSql = "INSERT INTO " + GetTableName(DbTableTypes.FamilyFile, xdataType) + @"(Family_ID,SerialNo,FileName,Alias,FileSize,SavePath,Server_ID,Picture2d,Picture3d,PictureSm,Remark,DownloadTimes)
                VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})";
            return m_DataAccess.ExecuteSql(strSql, FileValues(data));
        }

        public int UpdateFamilyFileData(XDataTypes xdataType, DbFamilyFileData data)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.FamilyFile, xdataType) + @" SET FileName = {2},Alias = {3},FileSize = {4},SavePath = {5},Server_ID = {6},
                Picture2d = {7},Picture3d = {8},PictureSm = {9},Remark = {10},DownloadTimes = {11} WHERE Family_ID = {0} AND SerialNo = {1} ";
            return m_DataAccess.ExecuteSql(strSql, FileValues(data));
        }

        private static object[] FileValues(DbFamilyFileData data)
        {
            return new object[] { data.Family_ID, data.SerialNo, data.FileName, data.Alias, data.FileSize, data.SavePath, data.Server_ID,
                data.Picture2d, data.Picture3d, data.PictureSm, data.Remark, FromDbInteger(data.DownloadTimes) };
        }

        /// <summary>
        /// 只修改文件记录的三种图片
        /// </summary>
        public int UpdateFamilyFilePictures(XDataTypes xdataType, DbFamilyFileData data)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " SET Picture2d = {2},Picture3d = {3},PictureSm = {4} WHERE Family_ID = {0} AND SerialNo = {1} ";
            return m_DataAccess.ExecuteSql(strSql, new object[] { data.Family_ID, data.SerialNo, data.Picture2d, data.Picture3d, data.PictureSm });
        }

        /// <summary>
        /// 各文件的下载次数加1，数据来源取各文件记录的XDataType
        /// </summary>
        public int UpdateFamilyFileDownloadTimes(DbFamilyFileData[] familyFileEntiies)
        {
            int count = 0;
            foreach (DbFamilyFileData data in familyFileEntiies)
            {
                count += UpdateFamilyFileDownloadTimes(data.XDataType, new[] { data });
            }
            return count;
        }

        public int UpdateFamilyFileDownloadTimes(XDataTypes xdataType, DbFamilyFileData[] familyFileEntiies)
        {
            string strSql = "UPDATE " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " SET DownloadTimes = COALESCE(DownloadTimes,0) + 1 WHERE Family_ID = {0} AND SerialNo = {1} ";
            int count = 0;
            foreach (DbFamilyFileData data in familyFileEntiies)
            {
                count += m_DataAccess.ExecuteSql(strSql, data.Family_ID, data.SerialNo);
            }
            return count;
        }

        public int DeleteFamilyFileData(XDataTypes xdataType, string strFamily_ID)
        {
            return m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " WHERE Family_ID = {0} ", strFamily_ID);
        }

        public int DeleteFamilyFileData(XDataTypes xdataType, string strFamily_ID, string strSerialNo)
        {
            return m_DataAccess.ExecuteSql("DELETE FROM " + GetTableName(DbTableTypes.FamilyFile, xdataType) + " WHERE Family_ID = {0} AND SerialNo = {1} ",
                strFamily_ID, Convert.ToInt32(strSerialNo));
        }
        #endregion

        #region 族锁定（Com_FamilyLocked_Tb）
        private DbFamilyLockedData CreateFamilyLockedData(DataRow dr)
        {
            DbFamilyLockedData data = new DbFamilyLockedData();
            data.Family_ID = dr["Family_ID"].ToString().Trim();
            data.XDataType = ToXDataType(dr["XDataType"]);
            data.Locked = dr["Locked"].ToString().Trim();
            data.BeginTime = dr["BeginTime"].ToString().Trim();
            data.CompleteTime = dr["CompleteTime"].ToString().Trim();
            data.OperUsrID = dr["OperUsrID"].ToString().Trim();
            data.OperCnName = dr["OperCnName"].ToString().Trim();
            data.OperDate = dr["OperDate"].ToString().Trim();
            data.Remark = dr["Remark"].ToString().Trim();
            return data;
        }

        public DataTable GetFamilyLockedInfos()
        {
            return m_DataAccess.GetDataTable("SELECT a.* FROM Com_FamilyLocked_Tb a");
        }

        public DataTable GetFamilyLockedInfo(string strFamily_ID)
        {
            return m_DataAccess.GetDataTable("SELECT a.* FROM Com_FamilyLocked_Tb a WHERE a.Family_ID = {0} ", strFamily_ID);
        }

        public DbFamilyLockedData GetFamilyLockedData(string strFamily_ID)
        {
            DataTable dt = GetFamilyLockedInfo(strFamily_ID);
            return dt.Rows.Count > 0 ? CreateFamilyLockedData(dt.Rows[0]) : null;
        }

        /// <summary>
        /// 锁定记录以族ID为键；名称检查即族ID检查
        /// </summary>
        public bool CheckFamilyLockedNameExists(string strName)
        {
            return Convert.ToInt32(m_DataAccess.GetSingleValue("SELECT count(1) FROM Com_FamilyLocked_Tb WHERE Family_ID = {0} ", strName)) > 0;
        }

        public bool CheckFamilyLockedNameExists(string strName, string strID)
        {
            return Convert.ToInt32(m_DataAccess.GetSingleValue("SELECT count(1) FROM Com_FamilyLocked_Tb WHERE Family_ID = {0} AND Family_ID <> {1} ", strName, strID)) > 0;
        }

        public int SaveFamilyLockedData(DbFamilyLockedData data)
        {
            if (CheckFamilyLockedNameExists(data.Family_ID))
            {
                return UpdateFamilyLockedData(data);
            }
            return AddFamilyLockedData(data);
        }

        /// <summary>
        /// 由用户签出族：锁定，开始时间为现在，操作人为该用户，备注记客户端文件
        /// </summary>
        public int SaveFamilyLockedData(string strFamilyID, XDataTypes xdataType, string strUsrID, string strClientFullFileName)
        {
            string strNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            DbFamilyLockedData data = new DbFamilyLockedData
            {
                Family_ID = strFamilyID,
                XDataType = xdataType,
                Locked = "1",
                BeginTime = strNow,
                OperUsrID = strUsrID,
                OperCnName = GetCnName(strUsrID),
                OperDate = strNow,
                Remark = strClientFullFileName
            };
            return SaveFamilyLockedData(data);
        }

        public int AddFamilyLockedData(DbFamilyLockedData data)
        {
            string strSql = @"INSERT INTO Com_FamilyLocked_Tb(Family_ID,XDataType,Locked,BeginTime,CompleteTime,OperUsrID,OperCnName,OperDate,Remark)
                VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8})";
            return m_DataAccess.ExecuteSql(strSql, LockedValues(data));
        }

        public int UpdateFamilyLockedData(DbFamilyLockedData data)
        {
            string strSql = @"UPDATE Com_FamilyLocked_Tb SET XDataType = {1},Locked = {2},BeginTime = {3},CompleteTime = {4},OperUsrID = {5},OperCnName = {6},
                OperDate = {7},Remark = {8} WHERE Family_ID = {0} ";
            return m_DataAccess.ExecuteSql(strSql, LockedValues(data));
        }

        private static object[] LockedValues(DbFamilyLockedData data)
        {
            return new object[] { data.Family_ID, (int)data.XDataType, FromDbInteger(data.Locked), NullIfEmpty(data.BeginTime), NullIfEmpty(data.CompleteTime),
                data.OperUsrID, data.OperCnName, NullIfEmpty(data.OperDate), data.Remark };
        }

        private static object NullIfEmpty(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public int DeleteFamilyLockedData(string strFamily_ID)
        {
            return m_DataAccess.ExecuteSql("DELETE FROM Com_FamilyLocked_Tb WHERE Family_ID = {0} ", strFamily_ID);
        }
        #endregion
    }
}
