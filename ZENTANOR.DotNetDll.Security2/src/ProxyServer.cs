using System;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 代理服务器信息
    /// </summary>
    [Serializable]
    public sealed class ProxyServer
    {
        /// <summary>
        /// 初始化 ProxyServer 的新实例。
        /// </summary>
        /// <param name="Server"></param>
        /// <param name="Port"></param>
        /// <param name="UserName"></param>
        /// <param name="Password"></param>
        public ProxyServer(string Server,uint Port,string UserName,string Password)
        {
            // The values are stored as given, without validation. The port is unsigned, and the
            // password is kept as plain text in a serializable type.
            this.Server = Server;
            this.Port = Port;
            this.UserName = UserName;
            this.Password = Password;
        }

        /// <summary>
        /// 代理服务器
        /// </summary>
        public string Server
        {
            get;
            private set;
        }

        /// <summary>
        /// 端口
        /// </summary>
        public uint Port
        {
            get;
            private set;
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get;
            private set;
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get;
            private set;
        }
    }
}
