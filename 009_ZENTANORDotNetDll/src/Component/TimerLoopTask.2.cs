namespace ZENTANOR.DotNetDll.Component
{
    #region LoopTaskCallback委托定义
    #endregion
}
