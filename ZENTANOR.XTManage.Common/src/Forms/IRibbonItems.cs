/*
 * Exposes the groups of items that a provider adds to the main window's ribbon bar.
 */
using System.Windows.Forms;
using ZENTANOR.Win.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.XTManage.Common.DataModel;
namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// 主界面上RibbonBar的Items
    /// </summary>
    public interface IRibbonItems
    {
        /// <summary>
        /// Has only a getter, so callers cannot assign a new array through this interface.
        /// </summary>
        ZentanorRibbonBarGroup[] RibbonGroups { get;}
    }

}
