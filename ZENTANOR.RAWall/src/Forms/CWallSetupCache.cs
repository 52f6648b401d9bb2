using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll.Extends;

using ZENTANOR.RAWall.Service;
using ZENTANOR.RAWall.Creation;

namespace ZENTANOR.RAWall.Forms
{
    /// <summary>
    /// 创建幕墙的缓存
    /// </summary>
    public class CWallSetupCache
    {
        /// <summary>
        /// 暂时使用
        /// </summary>
        public static ICurtainWallSetup Default { get; set; }
    }
    /// <summary>
    /// 创建幕墙网格线
    /// </summary>
    public class CGridLineSetupCache
    {
        /// <summary>
        /// 暂时使用
        /// </summary>
        public static IGridLineSetup Default { get; set; }
    }
}
