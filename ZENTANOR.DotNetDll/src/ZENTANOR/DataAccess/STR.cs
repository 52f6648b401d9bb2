/*
 * Collects the internal error texts of the data-access layer: commit or rollback with no
 * transaction, a second begin on one connection, an unavailable server, a null connection or
 * command, empty SQL text, a parameter list that cannot be rebuilt, and use after disposal.
 */
namespace ZENTANOR.DataAccess
{
    internal static class STR
    {
        #region 生成错误信息语句
        public const string DB_CommitTransaction_Err = "事务尚未开始,没有可用的事务用于提交！";
        public const string DB_OpenTransaction_Err = "事务已经开始,无法在同一连接上再次启动事务！";
        public const string DB_RollTransaction_Err = "事务尚未开始,没有可用的事务用于回滚！";
        public const string DB_OpenConnection_Err = "当前数据库服务器不可用，请和系统管理员联系或稍后再试！";
        public const string DB_ConnectionNull_Err = "连接对象为空引用！";
        public const string DB_CommandNull_Err = "命令对象为空引用！";
        public const string DB_SqlTextNullOrEmpty_Err = "命令文本为空引用或空字符串！";
        public const string DB_SqlTextLanguage_Err = "SQL 语句语法错误,无法重新构造参数列表！";
        public const string DB_Dispose_Err = "数据访问对象已经被释放";
        #endregion
    }
}
