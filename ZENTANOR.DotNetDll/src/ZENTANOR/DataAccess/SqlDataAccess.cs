using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace ZENTANOR.DataAccess
{
    #region SqlDataAccess数据访问类
    ///<summary>
    ///数据访问类
    ///IDataAccess的ADO.NET实现：SqlServer经System.Data.SqlClient，SQLite经System.Data.SQLite
    ///</summary>
    ///<remarks>
    ///SQL文本中的{0}、{1}……为参数占位符，按序号取传入的参数值，生成命令参数@P0、@P1……；
    ///存储过程的参数按其声明顺序依次取传入的参数值。
    ///每个实例使用一个连接，首次使用时打开，直到Dispose才关闭，事务期间的命令都在该连接上执行。
    ///</remarks>
    public class SqlDataAccess : IDataAccess
    {
        private static readonly Regex PlaceHolder = new Regex(@"\{(\d+)\}");

        /// <summary>
        /// Keys that only an SQL Server connection string has; a Default string without any of
        /// them, such as "Data Source=a.db;Version=3", is taken for SQLite.
        /// </summary>
        private static readonly string[] SqlServerKeys = { "server", "address", "addr", "network address", "database", "initial catalog", "user id", "uid", "integrated security", "trusted_connection" };

        private DbConnection m_Connection;
        private DbTransaction m_Transaction;

        /// <summary>
        /// 构造函数(按连接字符串判断数据库提供者)
        /// </summary>
        /// <param name="strConnection">连接字符串</param>
        public SqlDataAccess(string strConnection)
            : this(ProviderTypes.Default, strConnection)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataProviderType">数据库提供者，Default按连接字符串判断</param>
        /// <param name="strConnection">连接字符串</param>
        public SqlDataAccess(ProviderTypes dataProviderType, string strConnection)
        {
            this.ConnectionString = strConnection;
            this.ProviderType = dataProviderType == ProviderTypes.Default ? GetProviderType(strConnection) : dataProviderType;
            this.CommandTimeout = 30;
        }

        #region 属性
        public bool IsConnected
        {
            get { return this.m_Connection != null && this.m_Connection.State == ConnectionState.Open; }
        }

        public bool IsDisposed { get; private set; }

        public ProviderTypes ProviderType { get; private set; }

        public string ConnectionString { get; private set; }

        public int CommandTimeout { get; set; }

        public bool IsStarted
        {
            get { return this.m_Transaction != null; }
        }

        public IDataAccess DataAccess
        {
            get { return this; }
        }
        #endregion

        public bool TestConnected()
        {
            try
            {
                using (DbConnection connection = this.CreateConnection())
                {
                    connection.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        #region 事务
        public void BeginTransaction()
        {
            if (this.IsStarted) throw new InvalidOperationException(STR.DB_OpenTransaction_Err);
            this.m_Transaction = this.Connection.BeginTransaction();
        }

        public void BeginTransaction(IsolationLevel isolationLevel)
        {
            if (this.IsStarted) throw new InvalidOperationException(STR.DB_OpenTransaction_Err);
            this.m_Transaction = this.Connection.BeginTransaction(isolationLevel);
        }

        public void CommitTransaction()
        {
            if (!this.IsStarted) throw new InvalidOperationException(STR.DB_CommitTransaction_Err);
            try
            {
                this.m_Transaction.Commit();
            }
            finally
            {
                this.m_Transaction.Dispose();
                this.m_Transaction = null;
            }
        }

        public void RollbackTransaction()
        {
            if (!this.IsStarted) throw new InvalidOperationException(STR.DB_RollTransaction_Err);
            try
            {
                this.m_Transaction.Rollback();
            }
            finally
            {
                this.m_Transaction.Dispose();
                this.m_Transaction = null;
            }
        }
        #endregion

        #region 获取数据表
        public DataTable GetDataTable(string strSqlText) => this.FillTable(strSqlText, CommandType.Text, null);
        public DataTable GetDataTable(string strSqlText, object objValue) => this.FillTable(strSqlText, CommandType.Text, new object[] { objValue });
        public DataTable GetDataTable(string strSqlText, object objValue1, object objValue2) => this.FillTable(strSqlText, CommandType.Text, new object[] { objValue1, objValue2 });
        public DataTable GetDataTable(string strSqlText, object objValue1, object objValue2, object objValue3) => this.FillTable(strSqlText, CommandType.Text, new object[] { objValue1, objValue2, objValue3 });
        public DataTable GetDataTable(string strSqlText, object[] objValues) => this.FillTable(strSqlText, CommandType.Text, objValues);
        public DataTable GetDataTable(string strSqlText, List<object> objValues) => this.FillTable(strSqlText, CommandType.Text, objValues);
        public DataTable GetDataTable(string strSqlText, ArrayList objValues) => this.FillTable(strSqlText, CommandType.Text, objValues);
        public DataTable GetDataTableByProc(string strSpName) => this.FillTable(strSpName, CommandType.StoredProcedure, null);
        public DataTable GetDataTableByProc(string strSpName, object objValue) => this.FillTable(strSpName, CommandType.StoredProcedure, new object[] { objValue });
        public DataTable GetDataTableByProc(string strSpName, object objValue1, object objValue2) => this.FillTable(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2 });
        public DataTable GetDataTableByProc(string strSpName, object objValue1, object objValue2, object objValue3) => this.FillTable(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2, objValue3 });
        public DataTable GetDataTableByProc(string strSpName, object[] objValues) => this.FillTable(strSpName, CommandType.StoredProcedure, objValues);
        public DataTable GetDataTableByProc(string strSpName, List<object> objValues) => this.FillTable(strSpName, CommandType.StoredProcedure, objValues);
        public DataTable GetDataTableByProc(string strSpName, ArrayList objValues) => this.FillTable(strSpName, CommandType.StoredProcedure, objValues);
        #endregion

        #region 获取数据流
        public DbDataReader GetDataReader(string strSqlText) => this.ExecuteReader(strSqlText, CommandType.Text, null);
        public DbDataReader GetDataReader(string strSqlText, object objValue) => this.ExecuteReader(strSqlText, CommandType.Text, new object[] { objValue });
        public DbDataReader GetDataReader(string strSqlText, object objValue1, object objValue2) => this.ExecuteReader(strSqlText, CommandType.Text, new object[] { objValue1, objValue2 });
        public DbDataReader GetDataReader(string strSqlText, object objValue1, object objValue2, object objValue3) => this.ExecuteReader(strSqlText, CommandType.Text, new object[] { objValue1, objValue2, objValue3 });
        public DbDataReader GetDataReader(string strSqlText, object[] objValues) => this.ExecuteReader(strSqlText, CommandType.Text, objValues);
        public DbDataReader GetDataReader(string strSqlText, List<object> objValues) => this.ExecuteReader(strSqlText, CommandType.Text, objValues);
        public DbDataReader GetDataReader(string strSqlText, ArrayList objValues) => this.ExecuteReader(strSqlText, CommandType.Text, objValues);
        public DbDataReader GetDataReaderByProc(string strSpName) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, null);
        public DbDataReader GetDataReaderByProc(string strSpName, object objValue) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, new object[] { objValue });
        public DbDataReader GetDataReaderByProc(string strSpName, object objValue1, object objValue2) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2 });
        public DbDataReader GetDataReaderByProc(string strSpName, object objValue1, object objValue2, object objValue3) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2, objValue3 });
        public DbDataReader GetDataReaderByProc(string strSpName, object[] objValues) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, objValues);
        public DbDataReader GetDataReaderByProc(string strSpName, List<object> objValues) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, objValues);
        public DbDataReader GetDataReaderByProc(string strSpName, ArrayList objValues) => this.ExecuteReader(strSpName, CommandType.StoredProcedure, objValues);
        #endregion

        #region 获取数据集
        public DataSet GetDataSet(string strSqlText) => this.FillSet(strSqlText, CommandType.Text, null);
        public DataSet GetDataSet(string strSqlText, object objValue) => this.FillSet(strSqlText, CommandType.Text, new object[] { objValue });
        public DataSet GetDataSet(string strSqlText, object objValue1, object objValue2) => this.FillSet(strSqlText, CommandType.Text, new object[] { objValue1, objValue2 });
        public DataSet GetDataSet(string strSqlText, object objValue1, object objValue2, object objValue3) => this.FillSet(strSqlText, CommandType.Text, new object[] { objValue1, objValue2, objValue3 });
        public DataSet GetDataSet(string strSqlText, object[] objValues) => this.FillSet(strSqlText, CommandType.Text, objValues);
        public DataSet GetDataSet(string strSqlText, List<object> objValues) => this.FillSet(strSqlText, CommandType.Text, objValues);
        public DataSet GetDataSet(string strSqlText, ArrayList objValues) => this.FillSet(strSqlText, CommandType.Text, objValues);
        public DataSet GetDataSetByProc(string strSpName) => this.FillSet(strSpName, CommandType.StoredProcedure, null);
        public DataSet GetDataSetByProc(string strSpName, object objValue) => this.FillSet(strSpName, CommandType.StoredProcedure, new object[] { objValue });
        public DataSet GetDataSetByProc(string strSpName, object objValue1, object objValue2) => this.FillSet(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2 });
        public DataSet GetDataSetByProc(string strSpName, object objValue1, object objValue2, object objValue3) => this.FillSet(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2, objValue3 });
        public DataSet GetDataSetByProc(string strSpName, object[] objValues) => this.FillSet(strSpName, CommandType.StoredProcedure, objValues);
        public DataSet GetDataSetByProc(string strSpName, List<object> objValues) => this.FillSet(strSpName, CommandType.StoredProcedure, objValues);
        public DataSet GetDataSetByProc(string strSpName, ArrayList objValues) => this.FillSet(strSpName, CommandType.StoredProcedure, objValues);
        #endregion

        #region 单值方法群
        public object GetSingleValue(string strSqlText) => this.ExecuteScalar(strSqlText, CommandType.Text, null);
        public object GetSingleValue(string strSqlText, object objValue) => this.ExecuteScalar(strSqlText, CommandType.Text, new object[] { objValue });
        public object GetSingleValue(string strSqlText, object objValue1, object objValue2) => this.ExecuteScalar(strSqlText, CommandType.Text, new object[] { objValue1, objValue2 });
        public object GetSingleValue(string strSqlText, object objValue1, object objValue2, object objValue3) => this.ExecuteScalar(strSqlText, CommandType.Text, new object[] { objValue1, objValue2, objValue3 });
        public object GetSingleValue(string strSqlText, object[] objValues) => this.ExecuteScalar(strSqlText, CommandType.Text, objValues);
        public object GetSingleValue(string strSqlText, List<object> objValues) => this.ExecuteScalar(strSqlText, CommandType.Text, objValues);
        public object GetSingleValue(string strSqlText, ArrayList objValues) => this.ExecuteScalar(strSqlText, CommandType.Text, objValues);
        public T? GetSingleValue<T>(string strSqlText) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText));
        public T? GetSingleValue<T>(string strSqlText, object objValue) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText, objValue));
        public T? GetSingleValue<T>(string strSqlText, object objValue1, object objValue2) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText, objValue1, objValue2));
        public T? GetSingleValue<T>(string strSqlText, object objValue1, object objValue2, object objValue3) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText, objValue1, objValue2, objValue3));
        public T? GetSingleValue<T>(string strSqlText, object[] objValues) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText, objValues));
        public T? GetSingleValue<T>(string strSqlText, List<object> objValues) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText, objValues));
        public T? GetSingleValue<T>(string strSqlText, ArrayList objValues) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValue(strSqlText, objValues));
        public object GetSingleValueByProc(string strSpName) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, null);
        public object GetSingleValueByProc(string strSpName, object objValue) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, new object[] { objValue });
        public object GetSingleValueByProc(string strSpName, object objValue1, object objValue2) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2 });
        public object GetSingleValueByProc(string strSpName, object objValue1, object objValue2, object objValue3) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2, objValue3 });
        public object GetSingleValueByProc(string strSpName, object[] objValues) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, objValues);
        public object GetSingleValueByProc(string strSpName, List<object> objValues) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, objValues);
        public object GetSingleValueByProc(string strSpName, ArrayList objValues) => this.ExecuteScalar(strSpName, CommandType.StoredProcedure, objValues);
        public T? GetSingleValueByProc<T>(string strSpName) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName));
        public T? GetSingleValueByProc<T>(string strSpName, object objValue) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName, objValue));
        public T? GetSingleValueByProc<T>(string strSpName, object objValue1, object objValue2) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName, objValue1, objValue2));
        public T? GetSingleValueByProc<T>(string strSpName, object objValue1, object objValue2, object objValue3) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName, objValue1, objValue2, objValue3));
        public T? GetSingleValueByProc<T>(string strSpName, object[] objValues) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName, objValues));
        public T? GetSingleValueByProc<T>(string strSpName, List<object> objValues) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName, objValues));
        public T? GetSingleValueByProc<T>(string strSpName, ArrayList objValues) where T : struct, IConvertible => ToNullable<T>(this.GetSingleValueByProc(strSpName, objValues));
        #endregion

        #region 多值方法群
        public List<object> GetValuesByProc(string strSpName) => this.FirstRowValues(strSpName, null);
        public List<object> GetValuesByProc(string strSpName, object objValue) => this.FirstRowValues(strSpName, new object[] { objValue });
        public List<object> GetValuesByProc(string strSpName, object objValue1, object objValue2) => this.FirstRowValues(strSpName, new object[] { objValue1, objValue2 });
        public List<object> GetValuesByProc(string strSpName, object objValue1, object objValue2, object objValue3) => this.FirstRowValues(strSpName, new object[] { objValue1, objValue2, objValue3 });
        public List<object> GetValuesByProc(string strSpName, object[] objValues) => this.FirstRowValues(strSpName, objValues);
        public List<object> GetValuesByProc(string strSpName, List<object> objValues) => this.FirstRowValues(strSpName, objValues);
        public List<object> GetValuesByProc(string strSpName, ArrayList objValues) => this.FirstRowValues(strSpName, objValues);
        #endregion

        #region 执行方法群
        public int ExecuteSql(string strSqlText) => this.ExecuteNonQuery(strSqlText, CommandType.Text, null);
        public int ExecuteSql(string strSqlText, object objValue) => this.ExecuteNonQuery(strSqlText, CommandType.Text, new object[] { objValue });
        public int ExecuteSql(string strSqlText, object objValue1, object objValue2) => this.ExecuteNonQuery(strSqlText, CommandType.Text, new object[] { objValue1, objValue2 });
        public int ExecuteSql(string strSqlText, object objValue1, object objValue2, object objValue3) => this.ExecuteNonQuery(strSqlText, CommandType.Text, new object[] { objValue1, objValue2, objValue3 });
        public int ExecuteSql(string strSqlText, object[] objValues) => this.ExecuteNonQuery(strSqlText, CommandType.Text, objValues);
        public int ExecuteSql(string strSqlText, List<object> objValues) => this.ExecuteNonQuery(strSqlText, CommandType.Text, objValues);
        public int ExecuteSql(string strSqlText, ArrayList objValues) => this.ExecuteNonQuery(strSqlText, CommandType.Text, objValues);
        public int ExecuteProc(string strSpName) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, null);
        public int ExecuteProc(string strSpName, object objValue) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, new object[] { objValue });
        public int ExecuteProc(string strSpName, object objValue1, object objValue2) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2 });
        public int ExecuteProc(string strSpName, object objValue1, object objValue2, object objValue3) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, new object[] { objValue1, objValue2, objValue3 });
        public int ExecuteProc(string strSpName, object[] objValues) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, objValues);
        public int ExecuteProc(string strSpName, List<object> objValues) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, objValues);
        public int ExecuteProc(string strSpName, ArrayList objValues) => this.ExecuteNonQuery(strSpName, CommandType.StoredProcedure, objValues);

        /// <summary>
        /// Runs the statements one after another; the sum of the affected rows, or -1 at the first
        /// statement that fails (the ones before it stay done).
        /// </summary>
        public int ExecuteSql(List<string> listSqlText)
        {
            int total = 0;
            foreach (string strSqlText in listSqlText)
            {
                int count = this.ExecuteSql(strSqlText);
                if (count == -1) return -1;
                total += count;
            }
            return total;
        }

        /// <summary>
        /// Like ExecuteSql(List), all or nothing: inside the caller's transaction when one is
        /// started, otherwise in one of its own that is rolled back when a statement fails.
        /// </summary>
        public int ExecuteSqlInTransaction(List<string> listSqlText)
        {
            bool ownTransaction = !this.IsStarted;
            if (ownTransaction) this.BeginTransaction();
            int total = this.ExecuteSql(listSqlText);
            if (ownTransaction)
            {
                if (total == -1) this.RollbackTransaction();
                else this.CommitTransaction();
            }
            return total;
        }
        #endregion

        #region 文件方法群
        public bool SaveFile(string strSqlText, string strColumnName, byte[] buffer)
        {
            return this.SaveFile(strSqlText, new List<string> { strColumnName }, new List<byte[]> { buffer });
        }

        /// <summary>
        /// Each column name names the SQL parameter (@name) that receives the file of the same
        /// position in listBuffer.
        /// </summary>
        public bool SaveFile(string strSqlText, List<string> listColumnName, List<byte[]> listBuffer)
        {
            try
            {
                using (DbCommand command = this.CreateCommand(strSqlText, CommandType.Text, null))
                {
                    for (int i = 0; i < listColumnName.Count; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = listColumnName[i].StartsWith("@") ? listColumnName[i] : "@" + listColumnName[i];
                        parameter.DbType = DbType.Binary;
                        parameter.Value = (object)listBuffer[i] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (DbException)
            {
                return false;
            }
        }
        #endregion

        public object Clone()
        {
            SqlDataAccess clone = (SqlDataAccess)this.MemberwiseClone();
            clone.m_Connection = null;
            clone.m_Transaction = null;
            return clone;
        }

        public void Dispose()
        {
            if (this.IsDisposed) return;
            if (this.m_Transaction != null)
            {
                this.m_Transaction.Dispose();
                this.m_Transaction = null;
            }
            if (this.m_Connection != null)
            {
                this.m_Connection.Dispose();
                this.m_Connection = null;
            }
            this.IsDisposed = true;
        }

        #region 内部实现
        private static ProviderTypes GetProviderType(string strConnection)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = strConnection;
            foreach (string key in SqlServerKeys)
            {
                if (builder.ContainsKey(key)) return ProviderTypes.SqlServer;
            }
            return builder.ContainsKey("data source") ? ProviderTypes.SQLite : ProviderTypes.SqlServer;
        }

        private DbConnection CreateConnection()
        {
            switch (this.ProviderType)
            {
                case ProviderTypes.SqlServer:
                    return new SqlConnection(this.ConnectionString);
                case ProviderTypes.SQLite:
                    return new SQLiteConnection(this.ConnectionString);
                default:
                    throw new NotSupportedException(this.ProviderType.ToString());
            }
        }

        /// <summary>
        /// The instance's connection, opened on first use.
        /// </summary>
        private DbConnection Connection
        {
            get
            {
                if (this.IsDisposed) throw new ObjectDisposedException(this.GetType().Name, STR.DB_Dispose_Err);
                if (this.m_Connection == null) this.m_Connection = this.CreateConnection();
                if (this.m_Connection.State != ConnectionState.Open)
                {
                    try
                    {
                        this.m_Connection.Open();
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidOperationException(STR.DB_OpenConnection_Err, ex);
                    }
                }
                return this.m_Connection;
            }
        }

        private DbCommand CreateCommand(string strSqlText, CommandType commandType, IList values)
        {
            if (string.IsNullOrEmpty(strSqlText)) throw new ArgumentException(STR.DB_SqlTextNullOrEmpty_Err);
            DbCommand command = this.Connection.CreateCommand();
            command.CommandType = commandType;
            command.CommandTimeout = this.CommandTimeout;
            command.Transaction = this.m_Transaction;
            command.CommandText = strSqlText;
            if (values != null && values.Count > 0)
            {
                if (commandType == CommandType.StoredProcedure)
                {
                    SetProcParameters(command, values);
                }
                else
                {
                    command.CommandText = SetTextParameters(command, strSqlText, values);
                }
            }
            return command;
        }

        /// <summary>
        /// {n} becomes @Pn with the n-th value; a placeholder without a value is a syntax error.
        /// </summary>
        private static string SetTextParameters(DbCommand command, string strSqlText, IList values)
        {
            return PlaceHolder.Replace(strSqlText, match =>
            {
                int index = int.Parse(match.Groups[1].Value);
                if (index >= values.Count) throw new ArgumentException(STR.DB_SqlTextLanguage_Err);
                string name = "@P" + index;
                if (!command.Parameters.Contains(name))
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = name;
                    parameter.Value = values[index] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                return name;
            });
        }

        /// <summary>
        /// The procedure's own parameter list (asked of the server) takes the values in order.
        /// </summary>
        private static void SetProcParameters(DbCommand command, IList values)
        {
            if (command is SqlCommand)
            {
                SqlCommandBuilder.DeriveParameters((SqlCommand)command);
            }
            int index = 0;
            foreach (DbParameter parameter in command.Parameters)
            {
                if (parameter.Direction == ParameterDirection.ReturnValue || index >= values.Count) continue;
                parameter.Value = values[index++] ?? DBNull.Value;
            }
            if (index < values.Count) throw new ArgumentException(STR.DB_SqlTextLanguage_Err);
        }

        private DbDataAdapter CreateDataAdapter(DbCommand command)
        {
            DbDataAdapter adapter = this.ProviderType == ProviderTypes.SQLite ? (DbDataAdapter)new SQLiteDataAdapter() : new SqlDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        private DataTable FillTable(string strSqlText, CommandType commandType, IList values)
        {
            using (DbCommand command = this.CreateCommand(strSqlText, commandType, values))
            using (DbDataAdapter adapter = this.CreateDataAdapter(command))
            {
                DataTable table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private DataSet FillSet(string strSqlText, CommandType commandType, IList values)
        {
            using (DbCommand command = this.CreateCommand(strSqlText, commandType, values))
            using (DbDataAdapter adapter = this.CreateDataAdapter(command))
            {
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// The command stays with the reader, which the caller closes.
        /// </summary>
        private DbDataReader ExecuteReader(string strSqlText, CommandType commandType, IList values)
        {
            return this.CreateCommand(strSqlText, commandType, values).ExecuteReader();
        }

        private object ExecuteScalar(string strSqlText, CommandType commandType, IList values)
        {
            using (DbCommand command = this.CreateCommand(strSqlText, commandType, values))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The affected rows, or -1 when the database refuses the statement.
        /// </summary>
        private int ExecuteNonQuery(string strSqlText, CommandType commandType, IList values)
        {
            try
            {
                using (DbCommand command = this.CreateCommand(strSqlText, commandType, values))
                {
                    return command.ExecuteNonQuery();
                }
            }
            catch (DbException)
            {
                return -1;
            }
        }

        private List<object> FirstRowValues(string strSpName, IList values)
        {
            List<object> result = new List<object>();
            using (DbDataReader reader = this.ExecuteReader(strSpName, CommandType.StoredProcedure, values))
            {
                if (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        result.Add(reader.GetValue(i));
                    }
                }
            }
            return result;
        }

        private static T? ToNullable<T>(object value) where T : struct, IConvertible
        {
            if (value == null || value == DBNull.Value) return null;
            return (T)Convert.ChangeType(value, typeof(T));
        }
        #endregion
    }
    #endregion
}
