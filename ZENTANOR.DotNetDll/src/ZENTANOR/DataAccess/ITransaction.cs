/*
 * Declares transaction control over one data-access object: BeginTransaction opens a transaction,
 * optionally at a given IsolationLevel, CommitTransaction or RollbackTransaction ends it, and
 * IsStarted tells whether one is open.
 */
using System;
using System.Data;
using System.Data.Common;

namespace ZENTANOR.DataAccess
{
    #region ITransaction接口
    ///<summary>
    ///事务控制接口
    ///取代原有的开启事务/执行sql/关闭事务这样的编写流程
    ///只需要开启事务，在“开启”和“完成”之间编写sql语句就可以了
    ///完成后事务关闭
    ///</summary>
    ///<remarks>
    ///本接口提供了调用数据访问DLL的事务管理器使用的接口。
    ///此接口中定义了对数据库事务操作的基础方法，方法的参数按照标准ADO.NET的形式来传递，以便将系统移
    ///植到其他数据库平台上。
    ///</remarks>
    public interface ITransaction : IDisposable
    {
        bool IsStarted { get; }
        void BeginTransaction(); 
        void BeginTransaction(IsolationLevel isolationLevel);
        void CommitTransaction();
        void RollbackTransaction();
        IDataAccess DataAccess { get; }
    }
    #endregion
}
