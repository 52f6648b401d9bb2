using System;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 移动/复制实体等操作的事件参数(DTranEventHandler)
    /// </summary>
    public class OperateEventArgs : EventArgs
    {
    }
}
