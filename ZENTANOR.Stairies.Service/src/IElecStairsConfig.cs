using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 电梯楼梯配置器接口
    /// </summary>
    public interface IElecStairsConfig : IStairsConfig {
        /// <summary>
        /// 电梯楼梯的类型
        /// </summary>
        ElectricityStairsTypes ElecStairsType { get; }
        /// <summary>
        /// 电梯门总宽
        /// </summary>
        double ElecDoorWidth { get; }
        /// <summary>
        /// 电梯门总高
        /// </summary>
        double ElecDoorHeight { get; }
        /// <summary>
        /// 电梯门开口宽
        /// </summary>
        double ElecDoorOpenWidth { get; }
        /// <summary>
        /// 电梯门开口深度
        /// </summary>
        double ElecDoorOpenVWellDist { get; }
        /// <summary>
        /// 靠梯道井一侧的梯段的宽度
        /// </summary>
        double ElecDoolyWidth { get; }
        /// <summary>
        /// 基坑高度
        /// </summary>
        double ElecDoolyHeight { get; }
        /// <summary>
        /// 基坑宽度
        /// </summary>
        double ElecDoolyDepth { get; }
        /// <summary>
        /// 火灾开口高度
        /// </summary>
        double ElecVWellOpenHeight { get; }
        /// <summary>
        /// 火灾开口深度
        /// </summary>
        double ElecVWellOpenDepth { get; }
    }
}
