using System;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.Component
{
    #region ChangedEventHandler委托定义
    /// <summary>
    /// 定义改变事件的委托 
    /// </summary>
    /// <param name="sender">ChangedEventHandler委托定义原型</param>
    /// <param name="e">ChangedEventArgs事件参数</param>
    public delegate void ChangedEventHandler(Object sender, ChangedEventArgs e);
    #endregion
    #region CompletedEventHandler委托定义
    /// <summary>
    /// 定义任务操作的委托 
    /// </summary>
    /// <param name="sender">CompletedEventHandler委托定义原型</param>
    /// <param name="e">CompletedEventHandler事件参数</param>
    public delegate void CompletedEventHandler(Object sender, CompletedEventArgs e);
    #endregion
}
