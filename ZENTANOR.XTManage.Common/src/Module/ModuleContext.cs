namespace ZENTANOR.XTManage.Common.Module
{
    /// <summary>
    /// 上下文环境: what a module controller is given when it loads a module's window.
    /// </summary>
    public class ModuleContext
    {
    }
}
