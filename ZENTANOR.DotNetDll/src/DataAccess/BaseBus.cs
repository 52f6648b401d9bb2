/*
 * Gives business classes a common base over one ZentanorDataAccess object for three jobs: a system
 * log table, a file table keyed by object id plus serial number, and transactions. Statements are
 * SQL text with numbered placeholders {0}, {1}, and so on, handed to the data access object
 * together with an argument array whose order matches those numbers. Rows are mapped onto entity
 * objects with every column read as trimmed text. New keys come from the Pub_GuidKey_Sp procedure
 * through GetNewKey, and the save methods write a generated key back into the entity they were
 * given. Dispose releases the data access object and sets the field to null, after which every
 * member that reaches it throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;

using ZENTANOR.DataAccess;
using ZENTANOR.DotNetDll.DataAccess;

namespace ZENTANOR.DotNetDll.DataAccess
{
    /// <summary>
    /// 业务基类(系统日志、数据文件、事务)
    /// </summary>
    public class BaseBus : ITransaction, IDisposable
    {
        /// <summary>
        /// 插入日志
        /// </summary>
        private const string INSERTLOGGING = "INSERT INTO System_Logging_Tb(Logging_ID,Title,Content,Event_ID,Module_ID,XType,Usr_ID,CnName,OperDate,Machine,IP,Remark) VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})";
        /// <summary>
        /// 更新日志
        /// </summary>
        private const string UPDATELOGGING = "UPDATE System_Logging_Tb SET Title = {1},Content = {2},Event_ID = {3},Module_ID = {4},XType = {5},Usr_ID = {6},CnName = {7},OperDate = {8},Machine = {9},IP = {10},Remark = {11} WHERE Logging_ID = {0} ";
        /// <summary>
        /// 删除日志
        /// </summary>
        private const string DELETELOGGING = "DELETE FROM System_Logging_Tb WHERE Logging_ID = {0} ";

        #region 变量

        /// <summary>
        /// 数据访问
        /// </summary>
        protected ZentanorDataAccess m_DataAccess;

        #endregion

        #region BaseBus 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess">数据访问</param>
        public BaseBus(IDataAccess dataAccess)
        {
            // The as cast gives null for null input or for any IDataAccess that is not a
            // ZentanorDataAccess. The object then reports Disposed as true, and each data call
            // throws NullReferenceException. Dispose releases a passed-in instance just as it
            // releases one created here.
            this.m_DataAccess = dataAccess as ZentanorDataAccess;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strConnection">连接字符串</param>
        public BaseBus(string strConnection)
        {
            // Here the object creates its own data access object, which Dispose later releases.
            this.m_DataAccess = new ZentanorDataAccess(strConnection);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataProviderType">连接类型</param>
        /// <param name="strConnection">连接字符串</param>
        public BaseBus(ProviderTypes dataProviderType, string strConnection)
        {
            // Same as the constructor above, but with the provider type chosen by the caller.
            this.m_DataAccess = new ZentanorDataAccess(dataProviderType, strConnection);
        }
        #endregion

        public int CommandTimeout
        {
            // Both accessors go straight to the data access object, so the value applies to every
            // later command run through it, including commands issued by other holders of the same
            // instance.
            get { return this.m_DataAccess.CommandTimeout; }
            set { this.m_DataAccess.CommandTimeout = value; }
        }

        #region GetSystemUserInfo 获取系统用户信息 +
        /// <summary>
        /// 获取系统用户信息 +
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <returns>系统用户信息数据表</returns>
        internal DataTable GetSystemUserInfo(string strUserID)
        {
            // The inner join drops users with no matching department row, so such a user yields an
            // empty table rather than a row with missing department columns.
            string strSQL = "SELECT a.Usr_ID,a.UsrName,a.CnName,b.Dept_ID,b.DeptName FROM Base_User_Tb a " +
                " JOIN Base_Dept_Tb b ON a.Dept_ID = b.Dept_ID " +
                "WHERE Usr_ID = {0}";
            return this.m_DataAccess.GetDataTable(strSQL, strUserID);
        }
        #endregion

        #region GetNewKey 获取新的Key +
        /// <summary>
        /// 获取新的Key +
        /// </summary>
        /// <returns>新产生的Key</returns>
        public virtual string GetNewKey()
        {
            string strProc = "Pub_GuidKey_Sp";
            // The procedure gets "ABC" as its one argument, and the overload below passes the
            // caller's value instead. The scalar result is turned into text and trimmed, so
            // callers get the key without surrounding spaces.
            object result = this.m_DataAccess.GetSingleValueByProc(strProc, "ABC");
            return result.ToString().Trim();
        }

        public virtual string GetNewKey(string strKey)
        {
            string strProc = "Pub_GuidKey_Sp";
            object result = this.m_DataAccess.GetSingleValueByProc(strProc, strKey);
            return result.ToString().Trim();
        }
        #endregion

        #region CreateSqlInString 生成Sql语句中的In条件 +
        /// <summary>
        /// 生成Sql语句中的In条件 +
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <param name="strFieldName">字段名</param>
        /// <returns>返回字符串例:'001','002'</returns>
        public StringBuilder CreateSqlInString(DataTable dataTable, string strFieldName)
        {
            StringBuilder inStr = new StringBuilder();
            // Each row's field is wrapped in single quotes with inner quotes doubled, and the rows
            // are joined by commas. For example, the values 001 and O'K give '001','O''K'. A
            // DBNull cell becomes '' because DBNull.ToString returns an empty string.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dr = dataTable.Rows[i];
                if (i == 0)
                {
                    inStr.Append("'" + dr[strFieldName].ToString().Replace("'", "''") + "'");
                }
                else
                {
                    inStr.Append(",'" + dr[strFieldName].ToString().Replace("'", "''") + "'");
                }

            }
            // With no rows the result is ''. A caller's IN (...) clause then stays valid SQL and
            // matches only empty values, instead of failing on an empty list.
            if (inStr.Length <= 0)
            {
                inStr.Append("''");
            }
            return inStr;
        }

        /// <summary>
        /// 生成Sql语句中的In条件 +
        /// </summary>
        /// <param name="ids">编号数组</param>
        /// <returns>返回字符串例:'001','002'</returns>
        public StringBuilder CreateSqlInString(string[] ids)
        {
            StringBuilder inStr = new StringBuilder();
            // A null or empty array is treated like an empty table and yields ''. A null element
            // becomes '' in its position, so {"A", null} gives 'A',''.
            if (ids != null && ids.Length > 0)
            {
                for (int i = 0; i < ids.Length; i++)
                {
                    if (i == 0)
                    {
                        inStr.Append("'" + (ids[i] ?? string.Empty).Replace("'", "''") + "'");
                    }
                    else
                    {
                        inStr.Append(",'" + (ids[i] ?? string.Empty).Replace("'", "''") + "'");
                    }

                }
            }
            if (inStr.Length <= 0)
            {
                inStr.Append("''");
            }
            return inStr;
        }
        #endregion

        /// <summary>
        /// 析构函数
        /// </summary>
        ~BaseBus()
        {
            // Dispose does not suppress finalization, so this also runs after an explicit Dispose.
            // The second pass finds m_DataAccess null, skips the release and only sets the flag
            // again.
            this.Dispose();
        }

        private bool __Disposed = false;
        public bool Disposed
        {
            // A null data access object counts as disposed. This also covers the IDataAccess
            // constructor when its cast fails.
            get { return (this.m_DataAccess == null) || this.__Disposed; }
        }

        public virtual void Dispose()
        {
            // Any exception from releasing the data access object is swallowed. The finally block
            // still clears the field and sets the flag, so calling Dispose more than once does no
            // harm.
            try
            {
                if (this.m_DataAccess != null)
                {
                    this.m_DataAccess.Dispose();
                }
            }
            catch
            {
            }
            finally
            {
                this.m_DataAccess = null;
                this.__Disposed = true;
            }
        }

        #region 系统日志管理部分

        #region GetSystemLoggings 获取系统日志列表 +
        /// <summary>
        /// 获取系统日志列表 +
        /// </summary>
        /// <returns>系统日志列表</returns>
        public DataTable GetSystemLoggings()
        {
            // Every log row is returned, with no filter and no ORDER BY.
            string strSQL = "SELECT a.* FROM System_Logging_Tb a";
            return this.m_DataAccess.GetDataTable(strSQL);
        }
        #endregion

        #region GetSystemLoggingInfo 获取系统日志信息 +
        /// <summary>
        /// 获取系统日志信息 +
        /// </summary>
        /// <param name="strLogging_ID">日志表的主键</param>
        /// <returns>系统日志信息</returns>
        public DataTable GetSystemLoggingInfo(string strLogging_ID)
        {
            string strSQL = "SELECT a.* FROM System_Logging_Tb a WHERE a.Logging_ID = {0} ";
            object[] args = new object[] { strLogging_ID };
            return this.m_DataAccess.GetDataTable(strSQL, args);
        }

        /// <summary>
        /// 获取系统日志信息 +
        /// </summary>
        /// <param name="strLogging_ID">日志表的主键</param>
        /// <returns>系统日志信息</returns>
        public SystemLoggingDataEntity GetSystemLoggingInfoEntity(string strLogging_ID)
        {
            DataTable dtblSystemLoggingInfo = GetSystemLoggingInfo(strLogging_ID);
            // Returns null when no row matches. Otherwise only the first row is mapped, each
            // column through ToString().Trim(), so a NULL column becomes an empty string rather
            // than null.
            if ((dtblSystemLoggingInfo == null) || (dtblSystemLoggingInfo.Rows.Count <= 0)) return null;
            SystemLoggingDataEntity newData = new SystemLoggingDataEntity();
            DataRow dr = dtblSystemLoggingInfo.Rows[0];
            newData.Logging_ID = dr["Logging_ID"].ToString().Trim();
            newData.Title = dr["Title"].ToString().Trim();
            newData.Content = dr["Content"].ToString().Trim();
            newData.Event_ID = dr["Event_ID"].ToString().Trim();
            newData.Module_ID = dr["Module_ID"].ToString().Trim();
            newData.XType = dr["XType"].ToString().Trim();
            newData.Usr_ID = dr["Usr_ID"].ToString().Trim();
            newData.CnName = dr["CnName"].ToString().Trim();
            newData.OperDate = dr["OperDate"].ToString().Trim();
            newData.Machine = dr["Machine"].ToString().Trim();
            newData.IP = dr["IP"].ToString().Trim();
            newData.Remark = dr["Remark"].ToString().Trim();
            return newData;
        }
        #endregion

        #region QuerySystemLoggings 查询系统日志 +
        /// <summary>
        /// 查询系统日志 +
        /// 本方法是 QuerySystemLoggings 方法的简易实现
        /// </summary>
        /// <param name="strTitle">标题</param>
        /// <param name="strUsr_ID">用户ID</param>
        /// <param name="strOperDateStart">操作开始时间</param>
        /// <param name="strOperDateEnd">操作结束时间</param>
        /// <returns>返回查询结果</returns>
        public DataTable QuerySystemLoggings(string strTitle, string strUsr_ID, string strOperDateStart, string strOperDateEnd)
        {
            // The criteria left empty here are skipped by the full overload, which adds a filter
            // only for non-null, non-empty input.
            return this.QuerySystemLoggings(strTitle, string.Empty, string.Empty, string.Empty, string.Empty,
                            strUsr_ID, string.Empty, strOperDateStart, strOperDateEnd, string.Empty, string.Empty,string.Empty);
        }

        /// <summary>
        /// 查询系统日志 +
        /// </summary>
        /// <param name="strTitle">标题</param>
        /// <param name="strContent">内容</param>
        /// <param name="strEvent_ID">事件ID编号</param>
        /// <param name="strModule_ID">模块编号</param>
        /// <param name="strXType">类型</param>
        /// <param name="strUsr_ID">用户ID</param>
        /// <param name="strCnName">用户中文名称</param>
        /// <param name="strOperDateStart">操作开始时间</param>
        /// <param name="strOperDateEnd">操作结束时间</param>
        /// <param name="strMachine">机器名</param>
        /// <param name="strIP">机器IP</param>
        /// <param name="strRemark">备注</param>
        /// <returns>返回系统日志列表</returns>
        public DataTable QuerySystemLoggings(string strTitle, string strContent, string strEvent_ID,
                                                string strModule_ID, string strXType, string strUsr_ID,
                                                string strCnName, string strOperDateStart, string strOperDateEnd,
                                                string strMachine, string strIP, string strRemark)
        {
            // WHERE 1 = 1 lets each filter below be appended as AND ..., no matter which of them
            // are present.
            StringBuilder strSQL = new StringBuilder("SELECT a.* FROM System_Logging_Tb a WHERE 1 = 1 ");
            if ((strTitle != null) && (strTitle.Length > 0))
            {
                // Title, Content, CnName and Remark match as substrings through LIKE '%...%',
                // while the id, Machine and IP filters need equality. Every text value passes
                // through PubMethod.ReplaceErrChar before it is placed between quotes.
                strSQL.Append(" AND a.Title LIKE '%" + PubMethod.ReplaceErrChar(strTitle) + "%'");
            }
            if ((strContent != null) && (strContent.Length > 0))
            {
                strSQL.Append(" AND a.Content LIKE '%" + PubMethod.ReplaceErrChar(strContent) + "%'");
            }
            if ((strEvent_ID != null) && (strEvent_ID.Length > 0))
            {
                strSQL.Append(" AND a.Event_ID = '" + PubMethod.ReplaceErrChar(strEvent_ID) + "'");
            }
            if ((strModule_ID != null) && (strModule_ID.Length > 0))
            {
                strSQL.Append(" AND a.Module_ID = '" + PubMethod.ReplaceErrChar(strModule_ID) + "'");
            }
            int n = 0;
            // XType filters only when it parses as an int. A non-numeric value is ignored instead
            // of failing the query, and the parsed number is written without quotes.
            if ((strXType != null) && (strXType.Length > 0) && int.TryParse(strXType, out n))
            {
                strSQL.Append(" AND a.XType = " + n);
            }
            if ((strUsr_ID != null) && (strUsr_ID.Length > 0))
            {
                strSQL.Append(" AND a.Usr_ID = '" + PubMethod.ReplaceErrChar(strUsr_ID) + "'");
            }
            if ((strCnName != null) && (strCnName.Length > 0))
            {
                strSQL.Append(" AND a.CnName LIKE '%" + PubMethod.ReplaceErrChar(strCnName) + "%'");
            }
            // A date filter is considered as soon as either bound has text. Each bound is then
            // judged separately.
            if (((strOperDateStart != null) && (strOperDateStart.Length > 0))
                || ((strOperDateEnd != null) && (strOperDateEnd.Length > 0)))
            {
                DateTime dtStart;
                DateTime dtEnd;
                // TryParse returns false for null, empty or unparsable text, so each bound counts
                // as given only through its flag.
                bool bStart = DateTime.TryParse(strOperDateStart, out dtStart);
                bool bEnd = DateTime.TryParse(strOperDateEnd, out dtEnd);
                // When neither bound parses, no date filter is added, even though text was
                // supplied.
                if (bStart || bEnd)
                {

                    if (!bStart)
                    {
                        // A missing start becomes year 1000 and a missing end becomes now plus 100
                        // years, so a single given bound acts as an open-ended range.
                        dtStart = DateTime.Parse("1000-01-01");
                    }
                    if (!bEnd)
                    {
                        dtEnd = System.DateTime.Now;
                        dtEnd = dtEnd.AddYears(100);
                    }
                    // Bounds given the wrong way round are swapped. A start on the 10th and an end
                    // on the 3rd of one month still select the 3rd through the 10th.
                    if (dtStart > dtEnd)
                    {
                        DateTime dtemp = dtEnd;
                        dtEnd = dtStart;
                        dtStart = dtemp;
                    }
                    // convert(varchar(10), OperDate, 120) keeps only the yyyy-mm-dd part, and the
                    // bounds are written in the same format. The text comparison with inclusive
                    // BETWEEN therefore counts both end days in full, whatever the time of day.
                    strSQL.Append(" AND convert(varchar(10),a.OperDate,120) BETWEEN '" +
                    dtStart.ToString("yyyy-MM-dd") + "' AND '" + dtEnd.ToString("yyyy-MM-dd") + "'");
                }
            }
            if ((strMachine != null) && (strMachine.Length > 0))
            {
                strSQL.Append(" AND a.Machine = '" + PubMethod.ReplaceErrChar(strMachine) + "'");
            }
            if ((strIP != null) && (strIP.Length > 0))
            {
                strSQL.Append(" AND a.IP = '" + PubMethod.ReplaceErrChar(strIP) + "'");
            }
            if ((strRemark != null) && (strRemark.Length > 0))
            {
                strSQL.Append(" AND a.Remark LIKE '%" + PubMethod.ReplaceErrChar(strRemark) + "%'");
            }
            // Newest entries come first.
            strSQL.Append(" ORDER BY a.OperDate DESC ");
            return this.m_DataAccess.GetDataTable(strSQL.ToString());
        }
        #endregion

        #region DeleteSystemLoggingInfo 删除系统日志信息 +
        /// <summary>
        /// 删除系统日志信息 +
        /// </summary>
        /// <param name="strLogging_ID">日志表的主键</param>
        /// <returns>删除成功的记录数</returns>
        public int DeleteSystemLoggingInfo(string strLogging_ID)
        {
            object[] args = new object[] { strLogging_ID };
            return this.m_DataAccess.ExecuteSql(DELETELOGGING, args);
        }
        #endregion

        #region SaveSystemLogging 保存系统日志 +
        /// <summary>
        /// 保存系统日志 +
        /// 系统日志
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>成功插入的记录数</returns>
        public int SaveSystemLogging(SystemLoggingDataEntity data)
        {
            // A null or whitespace id is replaced by a new key and written back into data, so the
            // caller can read the stored key afterwards. The count query then picks the path: an
            // existing id is updated and any other id is inserted.
            if ((data.Logging_ID == null) || (data.Logging_ID.Trim().Length <= 0))
            {
                data.Logging_ID = GetNewKey();
            }
            string strSQL = "SELECT count(1) FROM System_Logging_Tb a WHERE a.Logging_ID = {0} ";
            object[] args = new object[] { data.Logging_ID };
            object objTemp = this.m_DataAccess.GetSingleValue(strSQL, args);
            // The count comes back as a scalar object and is converted to int before the
            // comparison.
            if (Convert.ToInt32(objTemp) > 0)
            {
                return this.UpdateSystemLogging(data);
            }
            return this.WriteSystemLogging(data);
        }
        #endregion

        #region UpdateSystemLogging 更新系统日志 +
        /// <summary>
        /// 更新系统日志 +
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>更新的记录数</returns>
        public int UpdateSystemLogging(SystemLoggingDataEntity data)
        {
            // The array layout is shared with INSERTLOGGING: {0} is the id and {1} to {11} follow
            // the column order, so both templates take the same array.
            object[] args = new object[] { data.Logging_ID, data.Title, data.Content, data.Event_ID,
                data.Module_ID, data.XType, data.Usr_ID, data.CnName, data.OperDate,data.Machine,
                data.IP,data.Remark
            };
            return this.m_DataAccess.ExecuteSql(UPDATELOGGING, args);
        }
        #endregion

        #region WriteSystemLogging 写入系统日志 +
        /// <summary>
        /// 写入系统日志 +
        /// 只写入用户和操作内容的简易实现
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <param name="strContent">内容</param>
        /// <returns>写入记录数</returns>
        public int WriteSystemLogging(string strUserID, string strContent)
        {
            SystemLoggingDataEntity data = new SystemLoggingDataEntity();
            data.Logging_ID = GetNewKey();
            data.Usr_ID = strUserID;
            // Titles keep the first 12 characters plus "...", so a 20-character content gives a
            // 15-character title. Content of 12 characters or fewer is used whole.
            if (strContent.Length > 12)
            {
                data.Title = strContent.Substring(0, 12) + "...";
            }
            else
            {
                data.Title = strContent;
            }
            data.Content = strContent;
            // OperDate is stored as text from DateTime.Now in the current culture's format.
            // Event_ID, Module_ID, XType, CnName, Machine, IP and Remark keep whatever a new
            // entity holds.
            data.OperDate = DateTime.Now.ToString();
            object[] args = new object[] { data.Logging_ID, data.Title, data.Content, data.Event_ID,
                data.Module_ID, data.XType, data.Usr_ID, data.CnName, data.OperDate,data.Machine,
                data.IP,data.Remark
            };
            return this.m_DataAccess.ExecuteSql(INSERTLOGGING, args);
        }

        /// <summary>
        /// 写入系统日志 +
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>写入记录数</returns>
        public int WriteSystemLogging(SystemLoggingDataEntity data)
        {
            // There is no existence check, and the statement is always an insert. A blank id is
            // replaced by a new key that is written back into data.
            if ((data.Logging_ID == null) || (data.Logging_ID.Trim().Length <= 0))
            {
                data.Logging_ID = GetNewKey();
            }
            object[] args = new object[] { data.Logging_ID, data.Title, data.Content, data.Event_ID,
                data.Module_ID, data.XType, data.Usr_ID, data.CnName, data.OperDate,data.Machine,
                data.IP,data.Remark
            };
            return this.m_DataAccess.ExecuteSql(INSERTLOGGING, args);
        }
        #endregion

        #endregion

        #region Transaction 事务 //+
        /// <summary>
        /// 是否开始事务(只读)
        /// </summary>
        public bool IsStarted
        {
            // This property and the transaction methods below only forward to the data access
            // object and keep no state of their own.
            get { return this.m_DataAccess.IsStarted; }
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTransaction()
        {
            this.m_DataAccess.BeginTransaction();
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        /// <param name="isolationLevel">事务独立等级</param>
        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            this.m_DataAccess.BeginTransaction(isolationLevel);
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitTransaction()
        {
            this.m_DataAccess.CommitTransaction();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollbackTransaction()
        {
            this.m_DataAccess.RollbackTransaction();
        }

        /// <summary>
        /// 数据访问对象(只读)
        /// </summary>
        public IDataAccess DataAccess
        {
            // Returns the very instance this class uses for all of its statements.
            get { return this.m_DataAccess; }
        }
        #endregion

        #region 数据文件部分

        #region 数据文件别名 +
        #region GetSystemFileAlias 获取文件别名 +
        /// <summary>
        /// 获取文件别名 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <param name="strSerialNo">流水号</param>
        /// <returns>文件别名</returns>
        public string GetSystemFileAlias(string strObjectID, string strSerialNo)
        {
            string strSQL = "SELECT Alias FROM System_File_Tb WHERE ObjectID = {0} AND SerialNo = {1} ";
            object[] args = new object[] { strObjectID, strSerialNo };
            object alias = this.m_DataAccess.GetSingleValue(strSQL, args);
            // A missing row (null) and a NULL column (DBNull) both give an empty string.
            if ((alias == null) || (alias == DBNull.Value)) return string.Empty;
            return alias.ToString();
        }
        #endregion
        #endregion

        #region 获取文件 +

        #region GetSystemFiles 获取所有的文件信息 +
        /// <summary>
        /// 获取所有的文件信息 +
        /// </summary>
        /// <returns>所有的文件信息</returns>
        public DataTable GetSystemFiles()
        {
            // Rows are grouped by object, then ordered by serial number within each object.
            string strSQL = "SELECT a.* FROM System_File_Tb a ORDER BY a.ObjectID ASC,a.SerialNo ASC";
            return this.m_DataAccess.GetDataTable(strSQL);
        }
        #endregion

        #region GetSystemFiles 获取指定对象的文件信息 +
        /// <summary>
        /// 获取指定对象的文件信息 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <returns>指定对象的文件信息</returns>
        public DataTable GetSystemFiles(string strObjectID)
        {
            string strSQL = "SELECT a.* FROM System_File_Tb a WHERE a.ObjectID = {0} ORDER BY a.SerialNo ASC";
            object[] args = new object[] { strObjectID };
            return this.m_DataAccess.GetDataTable(strSQL, args);
        }
        #endregion
        #endregion

        #region 设置文件 +
        #region UpdateSystemFileObjectIds 更新文件对象的编号 +
        /// <summary>
        /// 更新文件对象的编号 +
        /// </summary>
        /// <param name="strOldObjectID">旧对象的编号</param>
        /// <param name="strNewObjectID">新对象的编号</param>
        /// <returns>更新结果</returns>
        public int UpdateSystemFileObjectIds(string strOldObjectID, string strNewObjectID)
        {
            string strSQL = "UPDATE System_File_Tb SET ObjectID = {1} WHERE ObjectID = {0} ";
            // The old id fills {0} in WHERE and the new id fills {1} in SET. Swapping the two
            // arguments moves the files in the opposite direction.
            return this.m_DataAccess.ExecuteSql(strSQL, strOldObjectID, strNewObjectID);
        }
        #endregion
        #endregion

        #region 查找文件 +
        #region CheckSystemFileNameExists  (检验真实文件名是否已经存在) +
        /// <summary>
        /// 检验真实文件名是否已经存在  +
        /// </summary>
        /// <param name="strName">真实文件名</param>
        /// <returns>true:存在；false:不存在</returns>
        public bool CheckSystemFileNameExists(string strName)
        {
            string strSQL = "SELECT count(1) FROM System_File_Tb WHERE FileName = {0} ";
            object[] args = new object[] { strName };
            object objTemp = this.m_DataAccess.GetSingleValue(strSQL, args);
            // Any match at all answers true.
            return (Convert.ToInt32(objTemp) > 0);
        }
        /// <summary>
        /// 检验真实文件名是否已经存在  +
        /// </summary>
        /// <param name="strName">真实文件名</param>
        /// <param name="strID">非此对象的ID</param>
        /// <returns>true:存在；false:不存在</returns>
        public bool CheckSystemFileNameExists(string strName, string strID)
        {
            // Rows whose ObjectID equals strID are left out of the count, so only files of other
            // objects with this name make the result true.
            string strSQL = "SELECT count(1) FROM System_File_Tb WHERE FileName = {0} AND ObjectID <> {1} ";
            object[] args = new object[] { strName, strID };
            object objTemp = this.m_DataAccess.GetSingleValue(strSQL, args);
            return (Convert.ToInt32(objTemp) > 0);
        }
        #endregion
        #endregion

        #region 数据文件 DataFile +
        #region 获取数据文件信息 +
        #region GetSystemFileInfo 获取数据文件信息 +
        /// <summary>
        /// 获取数据文件信息 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <returns>数据文件信息</returns>
        public DataTable GetSystemFileInfo(string strObjectID)
        {
            // Returns the same rows in the same order as GetSystemFiles(string). The entity method
            // below uses this overload to load a whole object.
            string strSQL = "SELECT a.* FROM System_File_Tb a WHERE a.ObjectID = {0} ORDER BY SerialNo ";
            object[] args = new object[] { strObjectID };
            return this.m_DataAccess.GetDataTable(strSQL, args);
        }

        /// <summary>
        /// 获取数据文件信息 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <param name="strSerialNo">流水号</param>
        /// <returns>数据文件信息</returns>
        public DataTable GetSystemFileInfo(string strObjectID, string strSerialNo)
        {
            string strSQL = "SELECT a.* FROM System_File_Tb a WHERE a.ObjectID = {0} AND a.SerialNo = {1} ";
            object[] args = new object[] { strObjectID, strSerialNo };
            return this.m_DataAccess.GetDataTable(strSQL, args);
        }

        /// <summary>
        /// 获取数据文件信息 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <param name="strSerialNo">流水号</param>
        /// <returns>数据文件信息</returns>
        public SystemFileDataEntity GetSystemFileInfoEntity(string strObjectID, string strSerialNo)
        {
            DataTable dtblSystemFileInfo = GetSystemFileInfo(strObjectID, strSerialNo);
            // Maps like GetSystemLoggingInfoEntity: only the first row, every column as trimmed
            // text, NULL columns as empty strings, and null when nothing matches.
            if ((dtblSystemFileInfo == null) || (dtblSystemFileInfo.Rows.Count <= 0)) return null;
            SystemFileDataEntity newData = new SystemFileDataEntity();
            DataRow dr = dtblSystemFileInfo.Rows[0];
            newData.ObjectID = dr["ObjectID"].ToString().Trim();
            newData.SerialNo = dr["SerialNo"].ToString().Trim();
            newData.FileName = dr["FileName"].ToString().Trim();
            newData.ShowName = dr["ShowName"].ToString().Trim();
            newData.Alias = dr["Alias"].ToString().Trim();
            newData.FileSize = dr["FileSize"].ToString().Trim();
            newData.SavePath = dr["SavePath"].ToString().Trim();
            newData.FullPath = dr["FullPath"].ToString().Trim();
            newData.Server_ID = dr["Server_ID"].ToString().Trim();
            newData.XType = dr["XType"].ToString().Trim();
            newData.Usr_ID = dr["Usr_ID"].ToString().Trim();
            newData.OperDate = dr["OperDate"].ToString().Trim();
            return newData;
        }

        public SystemFileDataEntity[] GetSystemFileInfoEntitys(string strObjectID)
        {
            DataTable dtblSystemFileInfo = GetSystemFileInfo(strObjectID);
            // An object without files gives null rather than an empty array. Otherwise the
            // entities come in SerialNo order.
            if ((dtblSystemFileInfo == null) || (dtblSystemFileInfo.Rows.Count <= 0)) return null;
            List<SystemFileDataEntity> Datas = new List<SystemFileDataEntity>();
            SystemFileDataEntity newData;
            foreach (DataRow dr in dtblSystemFileInfo.Rows)
            {
                newData = new SystemFileDataEntity();
                newData.ObjectID = dr["ObjectID"].ToString().Trim();
                newData.SerialNo = dr["SerialNo"].ToString().Trim();
                newData.FileName = dr["FileName"].ToString().Trim();
                newData.ShowName = dr["ShowName"].ToString().Trim();
                newData.Alias = dr["Alias"].ToString().Trim();
                newData.FileSize = dr["FileSize"].ToString().Trim();
                newData.SavePath = dr["SavePath"].ToString().Trim();
                newData.FullPath = dr["FullPath"].ToString().Trim();
                newData.Server_ID = dr["Server_ID"].ToString().Trim();
                newData.XType = dr["XType"].ToString().Trim();
                newData.Usr_ID = dr["Usr_ID"].ToString().Trim();
                newData.OperDate = dr["OperDate"].ToString().Trim();
                Datas.Add(newData);
            }
            return Datas.ToArray();
        }
        #endregion
        #endregion

        #region 删除数据文件 +
        #region DeleteSystemFileInfo 删除数据文件 +
        /// <summary>
        /// 删除数据文件 +
        /// </summary>
        /// <returns>删除操作的影响行数</returns>
        public int DeleteSystemFileInfo()
        {
            string strSQL = "DELETE FROM System_File_Tb ";
            // There is no WHERE clause: every row of the file table is deleted, and no file on
            // disk is touched.
            return this.m_DataAccess.ExecuteSql(strSQL);
        }

        /// <summary>
        /// 删除数据文件 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <returns>删除操作的影响行数</returns>
        public int DeleteSystemFileInfo(string strObjectID)
        {
            string strSQL = "DELETE FROM System_File_Tb WHERE ObjectID = {0} ";
            object[] args = new object[] { strObjectID };
            // Removes all rows of one object. Files on disk stay where they are.
            return this.m_DataAccess.ExecuteSql(strSQL, args);
        }

        /// <summary>
        /// 删除数据文件 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <param name="strSerialNo">流水号</param>
        /// <returns>删除操作的影响行数</returns>
        public int DeleteSystemFileInfo(string strObjectID, string strSerialNo)
        {
            string strSQL = "DELETE FROM System_File_Tb WHERE ObjectID = {0} AND SerialNo = {1} ";
            object[] args = new object[] { strObjectID, strSerialNo };
            return this.m_DataAccess.ExecuteSql(strSQL, args);
        }

        /// <summary>
        /// 删除文件 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <param name="strSerialNo">流水号</param>
        /// <returns>删除文件操作的影响行数</returns>
        public int DeleteSystemFile(string strObjectID, string strSerialNo)
        {
            // Only the file on disk is removed, never the table row. The result is 1 when the row
            // exists, even if no file was found at FullPath. It is -1 when reading the row or
            // deleting the file throws, and 0 when no row matches.
            DataTable tlbl = this.GetSystemFileInfo(strObjectID, strSerialNo);

            if (tlbl != null && tlbl.Rows.Count > 0)
            {
                try
                {
                    DataRow dr = tlbl.Rows[0];
                    string strOldPath = dr["FullPath"].ToString().Trim();
                    //判断老的文件是否存在
                    if (File.Exists(strOldPath))
                    {
                        //删除老的文件
                        File.Delete(strOldPath);
                    }
                    return 1;
                }
                catch
                {
                    return -1;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 删除数据文件 +
        /// </summary>
        /// <param name="strObjectID">对象的编号</param>
        /// <param name="strSerialNo">流水号</param>
        /// <param name="deleteFile">是否删除实际文件</param>
        /// <returns>删除结果</returns>
        public int DeleteSystemFileInfo(string strObjectID, string strSerialNo, bool deleteFile)
        {
            if (deleteFile)
            {
                // The disk result is ignored, so the row is deleted whether the file removal
                // succeeded, failed or found no row.
                this.DeleteSystemFile(strObjectID, strSerialNo);
            }
            string strSQL = "DELETE FROM System_File_Tb WHERE ObjectID = {0} AND SerialNo = {1} ";
            object[] args = new object[] { strObjectID, strSerialNo };
            return this.m_DataAccess.ExecuteSql(strSQL, args);
        }
        #endregion


        #endregion

        #region 保存数据文件 +
        #region SaveSystemFileInfo 保存数据文件 +
        /// <summary>
        /// 保存数据文件 +
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>保存操作的影响行数</returns>
        public int SaveSystemFileInfo(SystemFileDataEntity data)
        {
            if (data.ObjectID.Trim().Length <= 0)
            {
                // A blank object id gets a new key that is written back into data. The serial is
                // then handled by the SQL below.
                data.ObjectID = GetNewKey();
            }
            // IF EXISTS updates the row with the given object id and serial. Otherwise the
            // statement inserts, and the # test chooses whether the serial comes from {1} or is
            // computed as the object's highest SerialNo plus 1, which gives 1 for an object that
            // has no files yet.
            string strSQL = @"
                IF EXISTS (SELECT 1 FROM System_File_Tb a WHERE a.ObjectID = {0} AND a.SerialNo = {1} )
                       BEGIN
                            UPDATE System_File_Tb SET FileName = {2},ShowName = {3},Alias = {4},FileSize = {5},
                            SavePath = {6},FullPath = {7},Server_ID = {8},XType = {9},Usr_ID = {10},OperDate = {11} 
                            WHERE ObjectID = {0} AND SerialNo = {1} 
                       END
                ELSE
                       BEGIN                            
                            IF # = 1
                                BEGIN
                                    DECLARE @SerialNo int 
                                    SELECT @SerialNo = (ISNULL(MAX(a.SerialNo),0) + 1) FROM System_File_Tb a WHERE a.ObjectID = {0}  
                                    INSERT INTO System_File_Tb(ObjectID,SerialNo,FileName,ShowName,Alias,FileSize,SavePath,FullPath,Server_ID,XType,Usr_ID,OperDate) 
                                    VALUES({0},@SerialNo,{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})
                                END
                            ELSE
                                BEGIN
                                    INSERT INTO System_File_Tb(ObjectID,SerialNo,FileName,ShowName,Alias,FileSize,SavePath,FullPath,Server_ID,XType,Usr_ID,OperDate) 
                                    VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})
                                END
                       END  ";
            // # becomes 1 when SerialNo is null or blank, giving IF 1 = 1 and the computed serial.
            // Otherwise it becomes 0, giving IF 0 = 1 and the supplied serial. Replace swaps every
            // # in the text, so the template must contain no other #.
            string strSerialNo = "0";
            if ((data.SerialNo == null) || (data.SerialNo.Trim().Length <= 0))
            {
                strSerialNo = "1";
            }
            strSQL = strSQL.Replace("#", strSerialNo);
            // A blank serial is also changed to null in data, so the value sent for {1} is null
            // instead of blank text.
            if ((data.SerialNo != null) && (data.SerialNo.Trim().Length <= 0))
            {
                data.SerialNo = null;
            }
            // The placeholder order matches UpdateSystemFileInfo: object id, serial, then the ten
            // data columns.
            object[] args = new object[] { data.ObjectID, data.SerialNo, data.FileName, data.ShowName, data.Alias, data.FileSize,
                                           data.SavePath, data.FullPath, data.Server_ID, data.XType, data.Usr_ID, data.OperDate  };
            return this.m_DataAccess.ExecuteSql(strSQL, args);
        }

        public int SaveSystemFileInfo(string strObjectID, List<SystemFileDataEntity> listDatas)
        {
            int iRowsAffected = 0;
            // Each entity's ObjectID is overwritten with strObjectID, and the entities are saved
            // in list order. Entities without a serial are therefore numbered one after another,
            // each getting the highest serial so far plus 1. The affected counts are summed.
            foreach (SystemFileDataEntity data in listDatas)
            {
                data.ObjectID = strObjectID;
                iRowsAffected += this.SaveSystemFileInfo(data);
            }
            return iRowsAffected;
        }
        #endregion

        #region AddSystemFileInfo 添加数据文件 +
        /// <summary>
        /// 添加数据文件 +
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>添加操作的影响行数</returns>
        public int AddSystemFileInfo(SystemFileDataEntity data)
        {
            // Unlike SaveSystemFileInfo, this method has no update path: the statement always
            // inserts.
            if (data.ObjectID.Trim().Length <= 0)
            {
                data.ObjectID = GetNewKey();
            }
            string strSQL;
            object[] args;
            if ((data.SerialNo == null) || (data.SerialNo.Trim().Length <= 0))
            {
                strSQL = @"DECLARE @SerialNo int 
                                 SELECT @SerialNo = (ISNULL(MAX(a.SerialNo),0) + 1) FROM System_File_Tb a WHERE a.ObjectID = {0}  
                                 INSERT INTO System_File_Tb(ObjectID,SerialNo,FileName,ShowName,Alias,FileSize,SavePath,FullPath,Server_ID,XType,Usr_ID,OperDate) 
				                 VALUES({0},@SerialNo,{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})";
                // This array has no SerialNo, so FileName is {1} here but {2} in the statement
                // below, and each template must be paired with its own array. The serial is again
                // the object's highest plus 1.
                args = new object[] { data.ObjectID, data.FileName, data.ShowName, data.Alias, data.FileSize, 
                                                 data.SavePath, data.FullPath, data.Server_ID, data.XType, data.Usr_ID, data.OperDate };
                return this.m_DataAccess.ExecuteSql(strSQL, args);
            }
            strSQL = @"INSERT INTO System_File_Tb(ObjectID,SerialNo,FileName,ShowName,Alias,FileSize,SavePath,FullPath,Server_ID,XType,Usr_ID,OperDate) 
				                  VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})";
            args = new object[] { data.ObjectID, data.SerialNo, data.FileName, data.ShowName, data.Alias, data.FileSize, 
                                                data.SavePath, data.FullPath, data.Server_ID, data.XType, data.Usr_ID, data.OperDate };
            return this.m_DataAccess.ExecuteSql(strSQL, args);
        }
        #endregion

        #region UpdateSystemFileInfo 更新数据文件 +
        /// <summary>
        /// 更新数据文件 +
        /// </summary>
        /// <param name="data">数据实体</param>
        /// <returns>更新操作的影响行数</returns>
        public int UpdateSystemFileInfo(SystemFileDataEntity data)
        {
            // The row is found by object id and serial. Nothing is inserted when no row matches.
            string strSQL = "UPDATE System_File_Tb SET FileName = {2},ShowName = {3},Alias = {4},FileSize = {5},SavePath = {6},FullPath = {7},Server_ID = {8},XType = {9},Usr_ID = {10},OperDate = {11} WHERE ObjectID = {0} AND SerialNo = {1} ";
            object[] args = new object[] { data.ObjectID, data.SerialNo, data.FileName, data.ShowName, data.Alias,
                data.FileSize,data.SavePath, data.FullPath, data.Server_ID, data.XType, data.Usr_ID, data.OperDate  };
            return this.m_DataAccess.ExecuteSql(strSQL, args);
        }
        #endregion
        #endregion
        #endregion
        #endregion

    }
}
