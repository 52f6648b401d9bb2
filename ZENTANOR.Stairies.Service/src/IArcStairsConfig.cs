using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 弧形楼梯配置器
    /// </summary>
    public interface IArcStairsConfig : IStairsConfig{
        /// <summary>
        /// 圆心到最近一侧梯段的距离
        /// </summary>
         double InnerRadius { get; }

         /// <summary>
         /// 是否为顺时针（平面方向）
         /// </summary>
         bool IsClockWise { get; }
    }
}
