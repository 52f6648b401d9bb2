using System;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 数据服务接口
    /// 接口声明包含该节点提供的全部操作的签名
    /// </summary>
    public interface IDataService
    {
        bool CanOpened();                               //能否连接到数据服务
        /// <summary>
        /// strValidate is passed to the service to authorise the request. The returned string is a
        /// connection string.
        /// </summary>
        String GetConnectString(String strValidate);    //获取连接字符串
    }
}
