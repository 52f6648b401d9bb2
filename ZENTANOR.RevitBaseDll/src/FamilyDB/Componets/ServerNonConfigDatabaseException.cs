/*
 * Exception with a fixed message saying no database is configured on the server.
 */
using System;

namespace ZENTANOR.FamilyDB.Componets
{
    public class ServerNonConfigDatabaseException : Exception
    {
        public ServerNonConfigDatabaseException()
            : base("服务器端未配置数据库，请检查服务器端数据库配置")
        {
            
        }
    }
}
