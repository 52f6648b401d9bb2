using System;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 定时转移回调
    /// </summary>
    /// <param name="sender">定时转移回调原型</param>
    /// <param name="args">参数</param>
    public delegate void LoopTaskCallback(TimerLoopTask sender, Object args);
}
