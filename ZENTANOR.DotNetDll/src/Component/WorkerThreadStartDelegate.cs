using System;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.Component
{
    #region WorkerThreadStartDelegate委托定义
    /// <summary>
    /// 定义后台工作线程的启动过程
    /// </summary>
    /// <param name="taskId">任务标识</param>
    /// <param name="argument">自定义参数</param>
    internal delegate void WorkerThreadStartDelegate(string taskId, Object argument);
    #endregion
}
