/*
 * Reads and writes two tables, a system log table and an attachment table, through one of two
 * ZentanorDataAccess instances, and deletes attachment files from disk. Every method goes through
 * the m_DataAccess property, which picks the SQLite or the Sql Server instance from
 * ActiveProviderType each time it is read. SQL text carries {n} placeholders, and each call passes
 * an object array whose order matches those indexes. Keys for new rows come from the
 * Pub_GuidKey_Sp procedure through GetNewKey. The transaction members and the timeout are
 * forwarded to the active instance, and Dispose releases both instances.
 */
using System;
using System.Data;
using System.Text;
using System.IO;

namespace ZENTANOR.DotNetDll.DataAccess
{
    /// <summary>
    /// 基类数据访问操作类（所有数据访问类公共操作应调用该类）
    /// </summary>
    public class BaseDblBus:ZENTANOR.DataAccess.ITransaction, IDisposable
    {
        #region SQL语句

        /// <summary>
        /// Twelve placeholders, {0} to {11}, in column order. Every insert caller builds a
        /// 12-element array in exactly this order, from Logging_ID to Remark, so adding a column
        /// means changing this constant and every array that feeds it.
        /// </summary>
        const string INSERTLOGGING = "INSERT INTO System_Logging_Tb(Logging_ID,Title,Content,Event_ID,Module_ID,XType,Usr_ID,CnName,OperDate,Machine,IP,Remark)" +
               " VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})";

        /// <summary>
        /// Uses the same index for each column as INSERTLOGGING, with {0} (Logging_ID) moved into
        /// the WHERE clause. This lets UpdateSystemLogging pass an array laid out exactly like the
        /// insert arrays.
        /// </summary>
        const string UPDATELOGGING = "UPDATE System_Logging_Tb SET Title = {1},Content = {2},Event_ID = {3},Module_ID = {4},XType = {5},Usr_ID = {6},CnName = {7},OperDate = {8}," +
                                     "Machine = {9},IP = {10},Remark = {11} WHERE Logging_ID = {0} ";

        /// <summary>
        /// Expects a one-element array holding Logging_ID; it removes only the row whose key
        /// matches.
        /// </summary>
        const string DELETELOGGING = "DELETE FROM System_Logging_Tb WHERE Logging_ID = {0} ";

        /// <summary>
        /// These fields are filled only by the constructors, and either one may stay null when its
        /// provider was not given.
        /// </summary>
        protected ZentanorDataAccess m_SqlDataAccess;  //用于Sql Server
        protected ZentanorDataAccess m_LiteDataAccess; //用于SQLite

        /// <summary>
        /// The instance is chosen on every read, not once. Changing ActiveProviderType after
        /// construction moves all later queries, transaction calls and timeout calls to the other
        /// instance. If that instance was never set, this returns null, and members that
        /// dereference it throw NullReferenceException.
        /// </summary>
        protected ZentanorDataAccess m_DataAccess
        {
            get
            {
                if (this.ActiveProviderType == ZENTANOR.DataAccess.ProviderTypes.SQLite)
                {
                    return m_LiteDataAccess;
                }
                return m_SqlDataAccess;
            }
        }

        /// <summary>
        /// Set by Dispose and read by Disposed, together with a null check on m_DataAccess.
        /// </summary>
        private bool __Disposed;

        #endregion

        #region 属性

        /// <summary>
        /// 活动的数据库类型
        /// </summary>
        public ZENTANOR.DataAccess.ProviderTypes ActiveProviderType { get; set; }

        #endregion

        #region 构造函数

        /// <summary>
        /// 基类数据访问操作类构造函数（按数据访问对象的提供者类型使用MsSql或SQLite）
        /// </summary>
        /// <param name="dataAccess">数据访问执行底层类TSZDataAccess</param>
        public BaseDblBus(ZENTANOR.DataAccess.IDataAccess dataAccess)
        {
            // Only the field that matches the provider type is filled, so the other one stays
            // null. The `as` cast gives null for an IDataAccess that is not a ZentanorDataAccess.
            if (dataAccess.ProviderType == ZENTANOR.DataAccess.ProviderTypes.SQLite)
            {
                this.m_LiteDataAccess = dataAccess as ZentanorDataAccess;
            }
            else
            {
                this.m_SqlDataAccess = dataAccess as ZentanorDataAccess;
            }
            
            // Recording the type from the same object that filled the field means m_DataAccess
            // returns that field and not the empty one.
            this.ActiveProviderType = dataAccess.ProviderType;
        }

        /// <summary>
        /// 基类数据访问操作类构造函数(可用数据提供者SqlSever和SQLite)
        /// </summary>
        /// <param name="strSqlConnection">数据提供者MsSql的连接字符串</param>
        /// <param name="strLiteConnection">数据提供者SQLite的连接字符串</param>
        public BaseDblBus(string strSqlConnection, string strLiteConnection)
        {
            // Throws only when both strings are null or empty; one connection string is enough.
            if (string.IsNullOrEmpty(strSqlConnection) && string.IsNullOrEmpty(strLiteConnection))
            {
                throw new ArgumentNullException("Connection");
            }

            if (!string.IsNullOrEmpty(strSqlConnection))
            {
                this.m_SqlDataAccess = new ZentanorDataAccess(strSqlConnection);
            }

            // This constructor does not set ActiveProviderType, so the instance m_DataAccess
            // returns depends on the value the property holds. Setting it to SQLite routes calls
            // to the SQLite instance; any other value routes them to the Sql Server instance.
            if (!string.IsNullOrEmpty(strLiteConnection))
            {
                this.m_LiteDataAccess = new ZentanorDataAccess(strLiteConnection);
            }
        }

        #endregion

        /// <summary>
        /// 获取或设置命令执行超时时间
        /// </summary>
        public int CommandTimeout
        {
            get
            {
                // Reads and writes go to the instance selected at the time of the call. A timeout
                // set before ActiveProviderType changes stays on the previous instance.
                return this.m_DataAccess.CommandTimeout;
            }
            set
            {
                this.m_DataAccess.CommandTimeout = value;
            }
        }

        #region 公共函数

        /// <summary>
        /// 获取系统用户信息
        /// </summary>
        /// <param name="strUserID">用户ID</param>
        /// <returns></returns>
        internal DataTable GetSystemUserInfo(string strUserID){
            // The user ID is bound through placeholder {0}. The inner join drops a user whose
            // Dept_ID has no row in Base_Dept_Tb, so such a user gives an empty table.
            string strSQL = "SELECT a.Usr_ID,a.UsrName,a.CnName,b.Dept_ID,b.DeptName FROM Base_User_Tb a " +
                            " JOIN Base_Dept_Tb b ON a.Dept_ID = b.Dept_ID WHERE Usr_ID = {0}";
            return this.m_DataAccess.GetDataTable(strSQL, strUserID);
        }

        /// <summary>
        /// 获取主键(调用存储过程Pub_GuidKey_Sp)
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewKey()
        {
            string strSQL = "Pub_GuidKey_Sp";
            // Passes the fixed argument "ABC" to the procedure. The scalar result must be
            // non-null, since ToString is called on it directly. Trim removes any surrounding
            // whitespace before the value is used as a row key.
            object key = this.m_DataAccess.GetSingleValueByProc(strSQL, "ABC");
            return key.ToString().Trim();
        }

        /// <summary>
        /// 获取主键(调用存储过程Pub_GuidKey_Sp)
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewKey(string strKey)
        {
            string strSQL = "Pub_GuidKey_Sp";
            // Works like the parameterless overload, but the caller chooses the argument passed to
            // the procedure.
            object key = this.m_DataAccess.GetSingleValueByProc(strSQL, strKey);
            return key.ToString().Trim();
        }

        /// <summary>
        /// 转义Sql字符串中的单引号
        /// </summary>
        /// <param name="strValue">值</param>
        /// <returns></returns>
        private static string EscapeSqlValue(string strValue)
        {
            // Null becomes an empty string, so every value still produces a quoted literal.
            // Doubling single quotes keeps a value inside its own literal; for example, O'Neil
            // becomes O''Neil.
            return strValue == null ? string.Empty : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 生成Sql 的 In 字符串
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <param name="strFieldName">列名</param>
        /// <returns></returns>
        public StringBuilder CreateSqlInString(DataTable dataTable, string strFieldName)
        {
            // Builds the comma-separated list of quoted values that goes inside an IN clause,
            // without the parentheses. For example, rows holding A and O'Neil give 'A','O''Neil'.
            // dataTable must be non-null, and a missing column throws from the row indexer.
            StringBuilder sbSql = new StringBuilder();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow myRow = dataTable.Rows[i];
                // The first value is appended without a leading comma; every later value gets one,
                // so the list never starts or ends with a comma.
                if (i == 0)
                {
                    sbSql.Append("'" + EscapeSqlValue(myRow[strFieldName].ToString()) + "'");
                    continue;
                }

                sbSql.Append(",'" + EscapeSqlValue(myRow[strFieldName].ToString()) + "'");
            }

            // An empty table yields '' so that "IN ('')" stays valid SQL instead of "IN ()". This
            // matches only rows whose column holds an empty string.
            if (sbSql.Length <= 0)
            {
                sbSql.Append("''");
            }

            return sbSql;
        }

        /// <summary>
        /// 生成Sql 的 In 字符串
        /// </summary>
        /// <param name="ids">ID数组</param>
        /// <returns></returns>
        public StringBuilder CreateSqlInString(string[] ids)
        {
            StringBuilder sbSql = new StringBuilder();
            // A null or empty array falls through to the '' fallback below, and a null element
            // becomes ''. For example, {"1","2"} gives '1','2'.
            if (ids != null && ids.Length > 0)
            {
                for (int i = 0; i < ids.Length; i++)
                {
                    if (i == 0)
                    {
                        sbSql.Append("'" + EscapeSqlValue(ids[i]) + "'");
                        continue;
                    }

                    sbSql.Append(",'" + EscapeSqlValue(ids[i]) + "'");
                }
            }

            if (sbSql.Length <= 0)
            {
                sbSql.Append("''");
            }

            return sbSql;
        }

        #endregion

        #region 资源的释放

        /// <summary>
        /// The finalizer runs the same Dispose. If Dispose already ran, both fields are null, so
        /// only the flag is set again.
        /// </summary>
        ~BaseDblBus()
        {
            Dispose();
        }

        /// <summary>
        /// 当前资源是否已释放
        /// </summary>
        public bool Disposed
        {
            // True once Dispose has run, and also when the instance that ActiveProviderType
            // selects was never configured.
            get { return m_DataAccess == null || __Disposed; }
        }

        /// <summary>
        /// 实现IDisposable，释放相关资源
        /// </summary>
        public virtual void Dispose()
        {
            // Each instance is released in its own try block, and its exceptions are swallowed, so
            // a failure while disposing the Sql Server instance does not stop the SQLite instance
            // from being released. The finally blocks null the fields, so a repeated call disposes
            // nothing twice.
            try
            {
                try
                {
                    if (m_SqlDataAccess != null) //释放数据库连接
                        m_SqlDataAccess.Dispose();
                }
                catch { }
            }
            finally
            {
                this.m_SqlDataAccess = null;
                __Disposed = true;
            }

            try
            {
                try
                {
                    if (m_LiteDataAccess != null) //释放数据库连接
                        m_LiteDataAccess.Dispose();
                }
                catch { }
            }
            finally
            {
                // Once both fields are null, m_DataAccess returns null and Disposed reports true.
                // Any query or transaction member called after this throws NullReferenceException.
                this.m_LiteDataAccess = null;
                __Disposed = true;
            }
        }
        #endregion

        #region System Logging 相关操作

        #region 查询获取操作

        /// <summary>
        /// 获取系统日志
        /// </summary>
        /// <returns></returns>
        public DataTable GetSystemLoggings()
        {
            // No filter and no ORDER BY, so the row order is whatever the database returns.
            string strSQL = @"SELECT a.* FROM System_Logging_Tb a";
                   
            return this.m_DataAccess.GetDataTable(strSQL);
        }

        /// <summary>
        /// 获取系统日志信息
        /// </summary>
        /// <param name="strLogging_ID"></param>
        /// <returns></returns>
        public DataTable GetSystemLoggingInfo(string strLogging_ID)
        {
            string strSql = "SELECT a.* FROM System_Logging_Tb a WHERE a.Logging_ID = {0} ";

            object[] sqlParameters = { strLogging_ID };

            return this.m_DataAccess.GetDataTable(strSql, sqlParameters);
        }

        /// <summary>
        /// 获取系统日志实体
        /// </summary>
        /// <param name="strLogging_ID"></param>
        /// <returns></returns>
        public SystemLoggingDataEntity GetSystemLoggingInfoEntity(string strLogging_ID)
        {
            // Reads only the first row. Each column goes through ToString and Trim, so a DBNull
            // column becomes an empty string and OperDate arrives as text. Returns null, not an
            // empty entity, when no row matches.
            DataTable dataTable = GetSystemLoggingInfo(strLogging_ID);
            if (dataTable == null || dataTable.Rows.Count <= 0) return null;

            SystemLoggingDataEntity entity = new SystemLoggingDataEntity();

            DataRow myRow = dataTable.Rows[0];
            entity.Logging_ID = myRow["Logging_ID"].ToString().Trim();
            entity.Title = myRow["Title"].ToString().Trim();
            entity.Content = myRow["Content"].ToString().Trim();
            entity.Event_ID = myRow["Event_ID"].ToString().Trim();
            entity.Module_ID = myRow["Module_ID"].ToString().Trim();
            entity.XType = myRow["XType"].ToString().Trim();
            entity.Usr_ID = myRow["Usr_ID"].ToString().Trim();
            entity.CnName = myRow["CnName"].ToString().Trim();
            entity.OperDate = myRow["OperDate"].ToString().Trim();
            entity.Machine = myRow["Machine"].ToString().Trim();
            entity.IP = myRow["IP"].ToString().Trim();
            entity.Remark = myRow["Remark"].ToString().Trim();

            return entity;
        }

        #region 查询系统日志

        /// <summary>
        /// 按条件查询系统日志
        /// </summary>
        /// <param name="strTitle">标题</param>
        /// <param name="strUsr_ID">操作人</param>
        /// <param name="strOperDateStart">操作时间开始</param>
        /// <param name="strOperDateEnd">操作时间结束</param>
        /// <returns></returns>
        public DataTable QuerySystemLoggings(string strTitle, string strUsr_ID, string strOperDateStart, string strOperDateEnd)
        {
            // Passes string.Empty for the eight filters this overload lacks; the full overload
            // treats an empty string as no condition.
            return QuerySystemLoggings(strTitle,string.Empty,string.Empty,string.Empty,string.Empty,strUsr_ID,
                                       string.Empty,strOperDateStart,strOperDateEnd,string.Empty,string.Empty,string.Empty);
        }

        /// <summary>
        /// 按条件查询系统日志
        /// </summary>
        /// <param name="strTitle">标题</param>
        /// <param name="strContent">内容</param>
        /// <param name="strEvent_ID">事件ID</param>
        /// <param name="strModule_ID">模块ID</param>
        /// <param name="strXType">类型ID</param>
        /// <param name="strUsr_ID">操作人ID</param>
        /// <param name="strCnName">操作人名称</param>
        /// <param name="strOperDateStart">操作时间开始</param>
        /// <param name="strOperDateEnd">操作时间结束</param>
        /// <param name="strMachine">主机名</param>
        /// <param name="strIP">IP</param>
        /// <param name="strRemark">备注</param>
        /// <returns></returns>
        public DataTable QuerySystemLoggings(string strTitle, string strContent, string strEvent_ID, string strModule_ID, string strXType,
                                             string strUsr_ID, string strCnName, string strOperDateStart, string strOperDateEnd,
                                             string strMachine,string strIP, string strRemark)
        {
            // "WHERE 1 = 1" lets every optional filter be appended as " AND ..." without tracking
            // which one comes first. A null or empty argument adds nothing. Text fields use LIKE
            // with % on both sides, a substring match, and ID fields use equality.
            StringBuilder sbSql = new StringBuilder("SELECT a.* FROM System_Logging_Tb a WHERE 1 = 1 ");

            if (strTitle != null && strTitle.Length > 0)
            {
                sbSql.Append(" AND a.Title LIKE '%" + PubMethod.ReplaceErrChar(strTitle) + "%'");
            }
            if (strContent != null && strContent.Length > 0)
            {
                sbSql.Append(" AND a.Content LIKE '%" + PubMethod.ReplaceErrChar(strContent) + "%'");
            }
            if (strEvent_ID != null && strEvent_ID.Length > 0)
            {
                sbSql.Append(" AND a.Event_ID = '" + PubMethod.ReplaceErrChar(strEvent_ID) + "'");
            }
            if (strModule_ID != null && strModule_ID.Length > 0)
            {
                sbSql.Append(" AND a.Module_ID = '" + PubMethod.ReplaceErrChar(strModule_ID) + "'");
            }
            int n;
            // XType filters only when it parses as an int, and the number is inserted unquoted. A
            // value such as "abc" is dropped silently, and no XType condition is added.
            if (strXType != null && strXType.Length > 0 && int.TryParse(strXType, out n))
            {
                sbSql.Append(" AND a.XType = " + n);
            }
            if (strUsr_ID != null && strUsr_ID.Length > 0)
            {
                sbSql.Append(" AND a.Usr_ID = '" + PubMethod.ReplaceErrChar(strUsr_ID) + "'");
            }
            if (strCnName != null && strCnName.Length > 0)
            {
                sbSql.Append(" AND a.CnName LIKE '%" + PubMethod.ReplaceErrChar(strCnName) + "%'");
            }

            //时间模糊查询
            if ((strOperDateStart != null && strOperDateStart.Length > 0) || (strOperDateEnd != null && strOperDateEnd.Length > 0))
            {
                DateTime dStart,dEnd;

                bool bl_StartTime = DateTime.TryParse(strOperDateStart, out dStart);
                bool bl_EndTime = DateTime.TryParse(strOperDateEnd, out dEnd);

                if (bl_StartTime || bl_EndTime)
                {
                    if (!bl_StartTime)
                    {
                        // A missing or unparsable start becomes a fixed early date, and a missing
                        // end becomes one hundred years from now, which makes the range one-sided.
                        // For example, start "2021-03-05" with an empty end gives BETWEEN
                        // '2021-03-05' AND a date a century ahead.
                        dStart = DateTime.Parse("1000-01-01");
                    }
                    if (!bl_EndTime)
                    {
                        dEnd = DateTime.Now.AddYears(100);
                    }
                    // Reversed bounds are swapped rather than returning nothing. For example,
                    // start 2022-01-10 with end 2022-01-01 becomes BETWEEN '2022-01-01' AND
                    // '2022-01-10'.
                    if (dStart > dEnd)//纠正时间错误
                    {
                        DateTime dTemp; //交换
                        dTemp = dEnd;
                        dEnd = dStart;
                        dStart = dTemp;
                    }
                    // SQL Server CONVERT style 120 gives "yyyy-mm-dd hh:mi:ss", and varchar(10)
                    // cuts that to the date part. The comparison with the yyyy-MM-dd strings is
                    // therefore textual on whole days, both end days are included, and any time of
                    // day in the inputs is discarded.
                    sbSql.Append(" AND convert(varchar(10),a.OperDate,120) BETWEEN '" + dStart.ToString("yyyy-MM-dd") +
                                 "' AND '" + dEnd.ToString("yyyy-MM-dd") + "'");
                }
            }

            if (strMachine != null && strMachine.Length > 0)
            {
                sbSql.Append(" AND a.Machine = '" + PubMethod.ReplaceErrChar(strMachine) + "'");
            }
            if (strIP != null && strIP.Length > 0)
            {
                sbSql.Append(" AND a.IP = '" + PubMethod.ReplaceErrChar(strIP) + "'");
            }
            if (strRemark != null && strRemark.Length > 0)
            {
                sbSql.Append(" AND a.Remark LIKE '%" + PubMethod.ReplaceErrChar(strRemark) + "%'");
            }

            //排序方式
            sbSql.Append(" ORDER BY a.OperDate DESC ");

            // Rows come back newest first, because of the ORDER BY appended above.
            return this.m_DataAccess.GetDataTable(sbSql.ToString());
        }

        #endregion

        #endregion

        #region 执行操作

        /// <summary>
        /// 删除系统日志
        /// </summary>
        /// <param name="strLogging_ID">主格ID</param>
        /// <returns></returns>
        public int DeleteSystemLoggingInfo(string strLogging_ID)
        {
            object[] sqlParameters = { strLogging_ID };

            // Returns whatever ExecuteSql reports for the delete.
            return this.m_DataAccess.ExecuteSql(DELETELOGGING, sqlParameters);
        }


        /// <summary>
        /// 保存日志信息
        /// </summary>
        /// <param name="data">系统日志实体</param>
        /// <returns></returns>
        public int SaveSystemLogging(SystemLoggingDataEntity data)
        {
            // A blank or whitespace-only ID is replaced with a new key, and the key is written
            // back into the caller's entity, so the caller can read the generated ID afterwards.
            if (data.Logging_ID == null || data.Logging_ID.Trim().Length <= 0)
            {
                data.Logging_ID = this.GetNewKey();
            }

            string strSQL = "SELECT count(1) FROM System_Logging_Tb a WHERE a.Logging_ID = {0} ";

            object[] sqlParameters = { data.Logging_ID };

            object matchCount = this.m_DataAccess.GetSingleValue(strSQL, sqlParameters);

            // A count above zero means the row exists, so it is updated; otherwise
            // WriteSystemLogging inserts it. That method's own blank-ID check no longer fires
            // here, because the ID was filled above.
            if (Convert.ToInt32(matchCount) > 0)
            {
                return this.UpdateSystemLogging(data);
            }

            return this.WriteSystemLogging(data);
        }

        /// <summary>
        /// 更新系统日志
        /// </summary>
        /// <param name="data">系统日志实体</param>
        /// <returns></returns>
        public int UpdateSystemLogging(SystemLoggingDataEntity data)
        {
            // The array order must match the UPDATELOGGING indexes, with Logging_ID at {0}. No key
            // is generated here, and rows are matched by Logging_ID only.
            object[] sqlParameters = { data.Logging_ID, data.Title, data.Content, data.Event_ID, data.Module_ID, data.XType, data.Usr_ID, data.CnName,
                              data.OperDate, data.Machine, data.IP, data.Remark };

            return this.m_DataAccess.ExecuteSql(UPDATELOGGING, sqlParameters);
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="strUserID">操作员ID</param>
        /// <param name="strContent">操作内容</param>
        /// <returns></returns>
        public int WriteSystemLogging(string strUserID, string strContent)
        {
            // strContent must be non-null because its Length is read. Text longer than 12
            // characters gives a Title of the first 12 characters plus "..."; for example, 20
            // characters become 15. Text of 12 or fewer characters is kept whole. OperDate is
            // DateTime.Now formatted by the current culture. Event_ID, Module_ID, XType, CnName,
            // Machine, IP and Remark keep the values a new entity has.
            SystemLoggingDataEntity entity = new SystemLoggingDataEntity();

            entity.Logging_ID = this.GetNewKey();
            entity.Usr_ID = strUserID;
            if (strContent.Length > 12)
            {
                entity.Title = strContent.Substring(0, 12) + "...";
            }
            else
            {
                entity.Title = strContent;
            }
            entity.Content = strContent;
            entity.OperDate = System.DateTime.Now.ToString();

            object[] sqlParameters = { entity.Logging_ID, entity.Title, entity.Content,entity.Event_ID, entity.Module_ID,
                                         entity.XType, entity.Usr_ID, entity.CnName, entity.OperDate,
                                         entity.Machine, entity.IP, entity.Remark };

            return this.m_DataAccess.ExecuteSql(INSERTLOGGING, sqlParameters);
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="data">系统日志实体</param>
        /// <returns></returns>
        public int WriteSystemLogging(SystemLoggingDataEntity data)
        {
            // Unlike SaveSystemLogging, this never checks whether the row exists and always
            // inserts. A key is generated only when Logging_ID is blank.
            if (data.Logging_ID == null || data.Logging_ID.Trim().Length <= 0)
            {
                data.Logging_ID = this.GetNewKey();
            }

            object[] sqlParameters = { data.Logging_ID, data.Title, data.Content, data.Event_ID, data.Module_ID, data.XType, data.Usr_ID, data.CnName,
                              data.OperDate, data.Machine, data.IP, data.Remark };

            return this.m_DataAccess.ExecuteSql(INSERTLOGGING, sqlParameters);
        }

        #endregion

        #endregion

        #region 接口实现

        /// <summary>
        /// 判断事务是否已经开始
        /// </summary>
        public bool IsStarted
        {
            // Every transaction member forwards to the instance selected at the moment of the
            // call. Changing ActiveProviderType between BeginTransaction and CommitTransaction
            // would therefore send the commit to the other instance.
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
        /// <param name="isolationLevel">数据并发访问控制</param>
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

        public ZENTANOR.DataAccess.IDataAccess DataAccess
        {
            get
            {
                // Exposes the active instance. It is null when that provider was not configured,
                // and after Dispose.
                return this.m_DataAccess;
            }
        }

        #endregion

        #region System File 相关操作

        #region 查询获取操作

        #region 根据外键ObjectID和流水号SerialNo获取固定名称文件的别名

        /// <summary>
        /// 根据外键ObjectID和流水号SerialNo获取固定名称文件的别名
        /// </summary>
        /// <param name="strObjectID">外键ObjectID</param>
        /// <param name="strSerialNo">流水号</param>
        /// <returns></returns>
        public string GetSystemFileAlias(string strObjectID, string strSerialNo)
        {
            string strSQL = @"SELECT Alias FROM System_File_Tb WHERE ObjectID = {0} AND SerialNo = {1} ";

            object[] sqlParameters = { strObjectID, strSerialNo };

            object alias = this.m_DataAccess.GetSingleValue(strSQL, sqlParameters);

            // A null result (no matching row) and DBNull (a null Alias) both become an empty
            // string, so callers cannot tell a missing file from an empty alias.
            if (alias == null || alias == DBNull.Value)
            {
                return string.Empty;
            }

            return alias.ToString();
        }
        #endregion

        #region 获取所有附件信息

        /// <summary>
        /// 获取所有附件信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSystemFiles()
        {
            // Ordered by ObjectID and then SerialNo, so the attachments of each object come back
            // grouped and in sequence.
            string strSql = "SELECT a.* FROM System_File_Tb a ORDER BY a.ObjectID ASC,a.SerialNo ASC";

            return this.m_DataAccess.GetDataTable(strSql);
        }

        /// <summary>
        /// 获取某一对象附件信息
        /// </summary>
        /// <param name="strObjectID">对象ID（外键）</param>
        /// <returns></returns>
        public DataTable GetSystemFiles(string strObjectID)
        {
            string strSQL = @"SELECT a.* FROM System_File_Tb a WHERE a.ObjectID = {0} ORDER BY a.SerialNo ASC";

            object[] sqlParameters = { strObjectID };

            return this.m_DataAccess.GetDataTable(strSQL, sqlParameters);
        }

        #endregion

        #region 更新对象ID

        /// <summary>
        /// 更新修改ObjectID
        /// </summary>
        /// <param name="strOldObjectID">老（外键）对象</param>
        /// <param name="strNewObjectID">新的（外键）对象</param>
        /// <returns></returns>
        public int UpdateSystemFileObjectIds(string strOldObjectID, string strNewObjectID)
        {
            // The placeholders are reversed relative to the argument order: {0} is the old ID in
            // the WHERE clause and {1} is the new ID in SET. The two arguments are passed directly
            // rather than in an array. Every row of the old object is moved.
            string strSql = @"UPDATE System_File_Tb SET ObjectID = {1} WHERE ObjectID = {0} ";

            return m_DataAccess.ExecuteSql(strSql, strOldObjectID, strNewObjectID);
        }
        #endregion

        #region 系统文件相关操作

        /// <summary>
        /// 检查系统中文件名是否重复
        /// </summary>
        /// <param name="strName">文件名</param>
        /// <returns></returns>
        public bool CheckSystemFileNameExists(string strName)
        {
            string strSQL = @"SELECT count(1) FROM System_File_Tb WHERE FileName = {0} ";

            object[] sqlParameters = { strName };

            object matchCount = this.m_DataAccess.GetSingleValue(strSQL, sqlParameters);

            // Convert.ToInt32 turns the count scalar into an int, and any positive count gives
            // true.
            return Convert.ToInt32(matchCount) > 0;
        }

        /// <summary>
        /// 检查系统中文件名是否重复
        /// </summary>
        /// <param name="strName">文件名</param>
        /// <param name="strID">排除的ID</param>
        /// <returns></returns>
        public bool CheckSystemFileNameExists(string strName, string strID)
        {
            // Rows whose ObjectID equals strID are left out, so an object's own files do not count
            // as duplicates. The column compared is ObjectID, whatever the parameter name
            // suggests.
            string strSQL = @"SELECT count(1) FROM System_File_Tb WHERE FileName = {0} AND ObjectID <> {1} ";

            object[] sqlParameters = { strName, strID };

            object matchCount = this.m_DataAccess.GetSingleValue(strSQL, sqlParameters);

            return Convert.ToInt32(matchCount) > 0;
        }
        #endregion

        #region 获取附件信息
        /// <summary>
        /// 根据ObjectID，获取附件信息
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <returns></returns>
        public DataTable GetSystemFileInfo(string strObjectID)
        {
            // Returns the same rows as GetSystemFiles(string), ordered by SerialNo.
            string strSql = "SELECT a.* FROM System_File_Tb a WHERE a.ObjectID = {0} ORDER BY SerialNo ";

            object[] sqlParameters = { strObjectID };

            return this.m_DataAccess.GetDataTable(strSql, sqlParameters);
        }

        /// <summary>
        /// 根据ObjectID和SerialNo，获取附件信息
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <param name="strSerialNo">SerialNo</param>
        /// <returns></returns>
        public DataTable GetSystemFileInfo(string strObjectID, string strSerialNo)
        {
            string strSql = "SELECT a.* FROM System_File_Tb a WHERE a.ObjectID = {0} AND a.SerialNo = {1} ";

            object[] sqlParameters = { strObjectID, strSerialNo };

            return this.m_DataAccess.GetDataTable(strSql, sqlParameters);
        }

        /// <summary>
        /// 根据ObjectID和SerialNo，获取附件实体
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <param name="strSerialNo">SerialNo</param>
        /// <returns></returns>
        public SystemFileDataEntity GetSystemFileInfoEntity(string strObjectID, string strSerialNo)
        {
            // Only the first row is mapped. Columns are converted with ToString and Trim, so
            // DBNull values become empty strings. Returns null when no row matches.
            DataTable dataTable = GetSystemFileInfo(strObjectID, strSerialNo);
            if (dataTable == null || dataTable.Rows.Count <= 0) return null;

            SystemFileDataEntity entity = new SystemFileDataEntity();

            DataRow myRow = dataTable.Rows[0];
            entity.ObjectID = myRow["ObjectID"].ToString().Trim();
            entity.SerialNo = myRow["SerialNo"].ToString().Trim();
            entity.FileName = myRow["FileName"].ToString().Trim();
            entity.ShowName = myRow["ShowName"].ToString().Trim();
            entity.Alias = myRow["Alias"].ToString().Trim();
            entity.FileSize = myRow["FileSize"].ToString().Trim();
            entity.SavePath = myRow["SavePath"].ToString().Trim();
            entity.FullPath = myRow["FullPath"].ToString().Trim();
            entity.Server_ID = myRow["Server_ID"].ToString().Trim();
            entity.XType = myRow["XType"].ToString().Trim();
            entity.Usr_ID = myRow["Usr_ID"].ToString().Trim();
            entity.OperDate = myRow["OperDate"].ToString().Trim();

            return entity;
        }

        /// <summary>
        /// 根据ObjectID，获取附件实体集合
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <returns></returns>
        public SystemFileDataEntity[] GetSystemFileInfoEntitys(string strObjectID)
        {
            DataTable dataTable = GetSystemFileInfo(strObjectID);
            // Returns null, not an empty array, when the object has no rows. Otherwise each row is
            // mapped as in GetSystemFileInfoEntity, in SerialNo order.
            if (dataTable == null || dataTable.Rows.Count <= 0) return null;

            System.Collections.Generic.List<SystemFileDataEntity> lits = new System.Collections.Generic.List<SystemFileDataEntity>();

            SystemFileDataEntity entity = null;

           foreach(DataRow myRow in dataTable.Rows)
        {
            entity = new SystemFileDataEntity();
            entity.ObjectID = myRow["ObjectID"].ToString().Trim();
            entity.SerialNo = myRow["SerialNo"].ToString().Trim();
            entity.FileName = myRow["FileName"].ToString().Trim();
            entity.ShowName = myRow["ShowName"].ToString().Trim();
            entity.Alias = myRow["Alias"].ToString().Trim();
            entity.FileSize = myRow["FileSize"].ToString().Trim();
            entity.SavePath = myRow["SavePath"].ToString().Trim();
            entity.FullPath = myRow["FullPath"].ToString().Trim();
            entity.Server_ID = myRow["Server_ID"].ToString().Trim();
            entity.XType = myRow["XType"].ToString().Trim();
            entity.Usr_ID = myRow["Usr_ID"].ToString().Trim();
            entity.OperDate = myRow["OperDate"].ToString().Trim();

            lits.Add(entity);
        }

            return lits.ToArray();
        }

        #endregion
        #endregion

        #region 执行操作

        #region 删除操作
        /// <summary>
        /// 删除所有附件信息
        /// </summary>
        /// <returns></returns>
        public int DeleteSystemFileInfo()
        {
                // With no WHERE clause, this removes every attachment row; files on disk are not
                // touched.
                string strSQL = "DELETE FROM System_File_Tb ";

                return this.m_DataAccess.ExecuteSql(strSQL);
        }

        /// <summary>
        /// 删除某一对象附件信息
        /// </summary>
        /// <param name="strObjectID">对象ID（外键）</param>
        /// <returns></returns>
        public int DeleteSystemFileInfo(string strObjectID)
        {
            string strSQL = "DELETE FROM System_File_Tb WHERE ObjectID = {0} ";

            object[] sqlParameters = { strObjectID };

            return this.m_DataAccess.ExecuteSql(strSQL, sqlParameters);
        }

        /// <summary>
        /// 删除指定信息
        /// </summary>
        /// <param name="strObjectID">外键ObjectID</param>
        /// <param name="strSerialNo">流水号SerialNo</param>
        /// <returns></returns>
        public int DeleteSystemFileInfo(string strObjectID, string strSerialNo)
        {
            string strSQL = "DELETE FROM System_File_Tb WHERE ObjectID = {0} AND SerialNo = {1} ";

            object[] sqlParameters = { strObjectID, strSerialNo };

            return this.m_DataAccess.ExecuteSql(strSQL, sqlParameters);
        }

        /// <summary>
        /// 删除系统文件
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <param name="strSerialNo">SerialNo</param>
        /// <returns></returns>        
        public int DeleteSystemFile(string strObjectID, string strSerialNo)
        {
            // Deletes only the file at the row's FullPath, never the table row. Returns 1 when the
            // row is found, including when the file was already gone. Returns -1 when reading the
            // row or deleting the file throws, and 0 when no row matches.
            DataTable dataTable = GetSystemFileInfo(strObjectID, strSerialNo);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                try
                {
                    DataRow myRow = dataTable.Rows[0];
                    string strFullPath = myRow["FullPath"].ToString().Trim();

                    if (File.Exists(strFullPath))
                    {
                        File.Delete(strFullPath);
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
        /// 删除附件信息
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <param name="strSerialNo">SerialNo</param>
        /// <param name="deleteFile">是否删除相应的物理文件</param>
        /// <returns></returns>
        public int DeleteSystemFileInfo(string strObjectID, string strSerialNo, bool deleteFile)
        {
            // The file is removed first because DeleteSystemFile reads FullPath from the row;
            // after the row is deleted, it would find nothing. Its result is discarded, so the row
            // is deleted even when deleting the file returned -1.
            if (deleteFile)
            {
                DeleteSystemFile(strObjectID, strSerialNo);
            }
            return DeleteSystemFileInfo(strObjectID, strSerialNo);

        }

        #endregion

        #region 保存操作

        /// <summary>
        /// 保存系统文件
        /// </summary>
        /// <param name="data">系统文件实体</param>
        /// <returns></returns>
        public int SaveSystemFileInfo(SystemFileDataEntity data)
        {
            // ObjectID must be non-null, since Trim is called on it. A blank ObjectID is replaced
            // with a new key, which is written back into the caller's entity.
            if (data.ObjectID.Trim().Length <= 0)
            {
                data.ObjectID = this.GetNewKey();
            }

            // One T-SQL batch. If a row with this ObjectID and SerialNo exists, it is updated.
            // Otherwise a row is inserted, and the # marker decides whether the SerialNo is
            // computed or taken from the caller.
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

            // Example: an empty SerialNo gives "IF 1 = 1", so the next number is computed as the
            // largest SerialNo for the object plus one; existing 1, 2 and 5 give 6, and none gives
            // 1. SerialNo "3" gives "IF 0 = 1" and inserts with 3, unless that row already exists,
            // in which case it is updated.
            string strDo = "0";
            if (data.SerialNo == null || data.SerialNo.Trim().Length <= 0)
            {
                strDo = "1";
            }
            // The replacement runs on the whole text before any parameter is bound, and it
            // replaces every #. The SQL text must contain no other #.
            strSQL = strSQL.Replace("#", strDo);

            // The flag was already chosen above; this only turns a whitespace-only SerialNo into
            // null in the caller's entity before it is bound.
            if (data.SerialNo != null && data.SerialNo.Trim().Length <= 0)
            {
                data.SerialNo = null;
            }

            object[] sqlParameters = { data.ObjectID, data.SerialNo, data.FileName, data.ShowName, data.Alias,
                                         data.FileSize, data.SavePath, data.FullPath, data.Server_ID, data.XType, 
                                         data.Usr_ID, data.OperDate };

            return this.m_DataAccess.ExecuteSql(strSQL, sqlParameters);

        }

        /// <summary>
        /// 保存系统文件
        /// </summary>
        /// <param name="strObjectID">ObjectID</param>
        /// <param name="listDatas">系统文件实体</param>
        /// <returns></returns>
        public int SaveSystemFileInfo(string strObjectID, System.Collections.Generic.List<SystemFileDataEntity> listDatas)
        {
            int nRet = 0;
            // listDatas must be non-null. Each entity's ObjectID is overwritten in the caller's
            // list, and the results are summed; three saves returning 1 each give 3. If a save
            // throws, the earlier saves are not undone by this method.
            foreach(SystemFileDataEntity data in listDatas)
            {
                data.ObjectID = strObjectID;
                nRet += SaveSystemFileInfo(data);
            }

            return nRet;
        }

        #endregion

        #region Add

        /// <summary>
        /// 增加附件信息
        /// </summary>
        /// <param name="data">附件实体</param>
        /// <returns></returns>
        public int AddSystemFileInfo(SystemFileDataEntity data)
        {
            // ObjectID must be non-null. A blank ObjectID gets a new key, which is written back
            // into the entity.
            if (data.ObjectID.Trim().Length <= 0)
            {
                data.ObjectID = this.GetNewKey();
            }

            if (data.SerialNo == null || data.SerialNo.Trim().Length <= 0)
            {
                // The SerialNo is computed in SQL, so the placeholders shift down by one: FileName
                // is {1} and OperDate is {10}, and the array has eleven elements. There is no
                // existence check, so this always inserts.
                string strSQL = @"DECLARE @SerialNo int 
                                 SELECT @SerialNo = (ISNULL(MAX(a.SerialNo),0) + 1) FROM System_File_Tb a WHERE a.ObjectID = {0}  
                                 INSERT INTO System_File_Tb(ObjectID,SerialNo,FileName,ShowName,Alias,FileSize,SavePath,FullPath,Server_ID,XType,Usr_ID,OperDate) 
				                 VALUES({0},@SerialNo,{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})";

                object[] sqlParameters = { data.ObjectID, data.FileName, data.ShowName, data.Alias, data.FileSize, data.SavePath, data.FullPath, 
                                               data.Server_ID, data.XType, data.Usr_ID, data.OperDate };
                return this.m_DataAccess.ExecuteSql(strSQL, sqlParameters);
            }
            else
            {
                // The caller's SerialNo is used as given, and the twelve placeholders line up with
                // the twelve array elements in column order.
                string strSQL = @"INSERT INTO System_File_Tb(ObjectID,SerialNo,FileName,ShowName,Alias,FileSize,SavePath,FullPath,Server_ID,XType,Usr_ID,OperDate) 
				                  VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})";

                object[] sqlParameters = { data.ObjectID, data.SerialNo, data.FileName, data.ShowName, data.Alias, data.FileSize, data.SavePath, data.FullPath, 
                                               data.Server_ID, data.XType, data.Usr_ID, data.OperDate };
                return this.m_DataAccess.ExecuteSql(strSQL, sqlParameters);
            }
        }

        #endregion

        #region Modify

        /// <summary>
        /// 修改附件信息
        /// </summary>
        /// <param name="data">附件实体</param>
        /// <returns></returns>
        public int UpdateSystemFileInfo(SystemFileDataEntity data)
        {
            // Matches the row by ObjectID and SerialNo and never changes either key. Blank keys
            // are not replaced here, unlike the save and add methods.
            string strSQL = @"UPDATE System_File_Tb SET FileName = {2},ShowName = {3},Alias = {4},FileSize = {5},SavePath = {6},FullPath = {7},Server_ID = {8},XType = {9},Usr_ID = {10},OperDate = {11} WHERE ObjectID = {0} AND SerialNo = {1} ";

            object[] sqlParameters = { data.ObjectID, data.SerialNo, data.FileName, data.ShowName, data.Alias, data.FileSize, data.SavePath, data.FullPath, 
                                         data.Server_ID, data.XType, data.Usr_ID, data.OperDate };

            return this.m_DataAccess.ExecuteSql(strSQL, sqlParameters);
        }

        #endregion


        #endregion

        #endregion
    }
}
