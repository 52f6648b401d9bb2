/*
 * Declares remote control operations: start, stop and restart Windows services by name, launch or
 * close programs, and create server RPD files; all but the last return a bool, and the last
 * returns a string array.
 */
using System;

namespace ZENTANOR.DotNetDll.DataService
{
    public interface IExtendService
    {
        #region Windows 服务操作
        bool StartService(String strServiceName);           //启动服务
        bool StopService(String strServiceName);            //停止服务
        bool ResetService(String strServiceName);           //重新启动
        #endregion
        #region WPF/WinForm程序操作
        bool StartProgram(String strFileName);              //启动应用程序
        bool StopProgram(String strProcessName);            //停止应用程序（关闭）
        #endregion
        #region Web 服务器
        string[] CreateServerRpds();                        //创建管理用服务器 RPD文件
        #endregion
    }
}
