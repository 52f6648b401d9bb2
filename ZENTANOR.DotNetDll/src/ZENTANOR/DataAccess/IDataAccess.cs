using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ZENTANOR.DataAccess
{
    #region IDataAccess接口
    ///<summary>
    ///数据访问接口
    ///调用数据访问DLL的客户端要用到的基本访问接口
    ///</summary>
    ///<remarks>
    ///本接口提供了调用数据访问DLL的基本接口。
    ///此接口中定义了对数据库操作的基础方法，方法的参数按照标准ADO.NET的形式来传递，以便将系统移
    ///植到其他数据库平台上。
    ///</remarks>
    public interface IDataAccess : ITransaction, IDisposable, ICloneable
    {
        /// <summary>
        /// Reports the connection state as last known by the implementation, without contacting the
        /// server; use TestConnected when a live check is needed.
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// Becomes true once Dispose has run. After that, calls are expected to fail with the
        /// message in STR.DB_Dispose_Err instead of reusing a released connection.
        /// </summary>
        bool IsDisposed { get; }
        /// <summary>
        /// Actively probes the database, so it may cost a round trip or block until the connection
        /// attempt times out. It returns false on failure rather than throwing, so callers can
        /// branch on the result.
        /// </summary>
        bool TestConnected();
        /// <summary>
        /// Selects the engine dialect for this instance. Parameter and SQL handling may differ per
        /// engine, so code shared across engines should not assume one provider's syntax.
        /// </summary>
        ProviderTypes ProviderType { get; }
        /// <summary>
        /// Read-only, so a cloned or existing instance keeps the connection it was built with;
        /// switching databases needs a new instance.
        /// </summary>
        string ConnectionString { get; }
        /// <summary>
        /// Applies to commands issued after it is set, in seconds as with ADO.NET
        /// DbCommand.CommandTimeout. With ADO.NET, 0 means wait indefinitely, and negative values
        /// are rejected by the provider.
        /// </summary>
        int CommandTimeout { set; get; }
        #region 获取数据表
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText, object objValue);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        ///<param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText, object[] objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText, List<object> objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTable(string strSqlText, System.Collections.ArrayList objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName, object objValue);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName, object[] objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName, List<object> objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的表对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>DataTable类型的查询结果表</returns>
        DataTable GetDataTableByProc(string strSpName, System.Collections.ArrayList objValues);
        #endregion
        #region  获取数据流
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText, object objValue);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText, object[] objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText, List<object> objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSqlText">SQL 命令文本</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReader(string strSqlText, System.Collections.ArrayList objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName, object objValue);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName, object[] objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName, List<object> objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的流对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>IDataReader类型的查询结果流</returns>
        DbDataReader GetDataReaderByProc(string strSpName, System.Collections.ArrayList objValues);
        #endregion
        #region 获取数据集
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText, object objValue);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText, object[] objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText, List<object> objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSet(string strSqlText, System.Collections.ArrayList objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName, object objValue);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName, object[] objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName, List<object> objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的数据集对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回数据集对象</returns>
        DataSet GetDataSetByProc(string strSpName, System.Collections.ArrayList objValues);
        #endregion
        #region 单值方法群
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText, object objValue);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText, object[] objValues);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText, List<object> objValues);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValue(string strSqlText, System.Collections.ArrayList objValues);
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText, object objValue) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText, object objValue1, object objValue2) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText, object objValue1, object objValue2, object objValue3) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText, object[] objValues) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText, List<object> objValues) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递SQL语句的方式执行单值查询,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        T? GetSingleValue<T>(string strSqlText, System.Collections.ArrayList objValues) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName, object objValue);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName, object[] objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName, List<object> objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        Object GetSingleValueByProc(string strSpName, System.Collections.ArrayList objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName, object objValue) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName, object objValue1, object objValue2) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName, object objValue1, object objValue2, object objValue3) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName, object[] objValues) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName, List<object> objValues) where T : struct, System.IConvertible;
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的单值对象
        /// </summary>
        /// <typeparam name="T">返回的结果类型</typeparam>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回单值查询的结果对象</returns>
        Nullable<T> GetSingleValueByProc<T>(string strSpName, System.Collections.ArrayList objValues) where T : struct, System.IConvertible;
        #endregion
        #region 多值方法群
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName, object objValue);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数数组</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName, object[] objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName, List<object> objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,并取回相应的多值对象
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>返回多值查询的结果列表</returns>
        List<object> GetValuesByProc(string strSpName, System.Collections.ArrayList objValues);
        #endregion
        #region 执行方法群
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText, object objValue);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText, object[] objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText, List<object> objValues);
        /// <summary>
        /// 通过传递SQL命令的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSqlText">SQL 语句</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(string strSqlText, System.Collections.ArrayList objValues);
        /// <summary>
        /// 主要用于批量执行DML的SQL语句。
        /// </summary>
        /// <param name="listSqlText">SQL 语句</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSql(List<string> listSqlText);
        /// <summary>
        /// 主要用于批量执行DML的SQL语句。
        /// </summary>
        /// <param name="listSqlText">SQL 语句</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteSqlInTransaction(List<string> listSqlText);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue">传入的参数</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName, object objValue);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName, object objValue1, object objValue2);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValue1">传入的参数1</param>
        /// <param name="objValue2">传入的参数2</param>
        /// <param name="objValue3">传入的参数3</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName, object objValue1, object objValue2, object objValue3);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName, object[] objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName, List<object> objValues);
        /// <summary>
        /// 通过传递存储过程名的方式执行SQL语句,取回任务执行成功的记录个数
        /// </summary>
        /// <param name="strSpName">存储过程名</param>
        /// <param name="objValues">传入的参数列表</param>
        /// <returns>任务执行成功的记录个数，失败或错误返回-1</returns>
        int ExecuteProc(string strSpName, System.Collections.ArrayList objValues);
        #endregion
        #region 文件方法群
        /// <summary>
        /// 按SQL语句存储文件
        /// </summary>
        /// <param name="strSqlText">插入sql,例如:insert into kctable (BLHF98,FJHC02,FJNAME,FJDATA98) values (@BLHF98,@FJHC02,@FJNAME,@FJDATA)</param>
        /// <param name="strColumnName">文件存储列名</param>
        /// <param name="buffer">文件缓冲流</param>
        /// <returns>返回是否写入成功</returns>
        bool SaveFile(string strSqlText, string strColumnName, byte[] buffer);
        /// <summary>
        /// 按SQL语句存储文件
        /// </summary>
        /// <param name="strSqlText">插入sql,例如:insert into kctable (BLHF98,FJHC02,FJNAME,FJDATA98) values (@BLHF98,@FJHC02,@FJNAME,@FJDATA)</param>
        /// <param name="listColumnName">文件存储列名集合</param>
        /// <param name="listBuffer">文件缓冲流集合</param>
        /// <returns>返回是否写入成功</returns>
        bool SaveFile(string strSqlText, List<string> listColumnName, List<byte[]> listBuffer);
        #endregion
    }
    #endregion
}
