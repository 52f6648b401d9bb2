using System;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 数据传输状态变化事件
    /// </summary>
    /// <param name="sender">WorkingEventHandler委托定义原型</param>
    /// <param name="e">WorkingEventArgs事件参数</param>
    public delegate void WorkingEventHandler(Object sender, WorkingEventArgs e);
}
