using System;

namespace ZENTANOR.DotNetDll.RUtility.AddIns
{
    /// <summary>
    /// .addin文件中的一个加载项，以AddInId区分
    /// </summary>
    public class RevitAddInItem
    {
        public Guid AddInId { get; set; }
    }
}
