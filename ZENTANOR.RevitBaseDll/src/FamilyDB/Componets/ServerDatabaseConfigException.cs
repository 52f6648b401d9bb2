/*
 * Exception whose fixed message reports that the server-side database is configured incorrectly.
 */
using System;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 服务器数据库配置异常
    /// </summary>
    public class ServerDatabaseConfigException:Exception
    {
        public ServerDatabaseConfigException()
            : base("服务器端数据库配置错误,，请检查服务端是否已经正确配置了数据库")
        {
            
        }
    }
}
