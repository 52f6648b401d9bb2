using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 三角形楼梯配置器
    /// </summary>
    public interface ITriangleConfig : IArcStairsConfig {
        /// <summary>
        /// 内侧收缩量
        /// </summary>
        double InnerOffset { get; }

        /// <summary>
        /// 外侧边长
        /// </summary>
        double OuterSideWidth { get; }
    }
}
