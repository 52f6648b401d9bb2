using ZENTANOR.DataAccess;

namespace ZENTANOR.DotNetDll.DataAccess
{
    /// <summary>
    /// 数据访问执行底层类(BaseBus、BaseDblBus使用)，SqlServer或SQLite
    /// </summary>
    public class ZentanorDataAccess : SqlDataAccess
    {
        /// <summary>
        /// 构造函数(按连接字符串判断数据库提供者)
        /// </summary>
        /// <param name="strConnection">连接字符串</param>
        public ZentanorDataAccess(string strConnection)
            : base(strConnection)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataProviderType">数据库提供者</param>
        /// <param name="strConnection">连接字符串</param>
        public ZentanorDataAccess(ProviderTypes dataProviderType, string strConnection)
            : base(dataProviderType, strConnection)
        {
        }
    }
}
