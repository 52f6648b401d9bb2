using System;

namespace ZENTANOR.DotNetDll.Hook
{
    /// <summary>
    /// 窗口消息事件委托
    /// </summary>
    /// <typeparam name="T">事件参数类型</typeparam>
    /// <param name="sender">事件源</param>
    /// <param name="e">事件参数</param>
    public delegate void WndProcMessageEventHandler<T>(Object sender, T e);
}
