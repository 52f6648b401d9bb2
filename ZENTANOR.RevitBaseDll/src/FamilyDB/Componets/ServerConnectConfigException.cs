using System;

namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 服务器连接异常类
    /// </summary>
    public class ServerConnectConfigException : Exception
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public ServerConnectConfigException()
            : base("连接服务器失败，请检查服务器连接设置")
        {
            
        }
    }
}
