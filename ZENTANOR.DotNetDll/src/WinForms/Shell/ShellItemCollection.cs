using System.Collections.ObjectModel;

namespace ZENTANOR.DotNetDll.WinForms.Shell
{
    /// <summary>
    /// 浏览项集合
    /// </summary>
    public class ShellItemCollection : Collection<ShellItem>
    {
    }
}
