using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 平板楼梯配置器
    /// </summary>
    public interface IFloorStairsConfig : IStairsConfig {
        /// <summary>
        /// 梯段宽，所有梯段必须都相同
        /// </summary>
        double StairWidth { get; }

        /// <summary>
        /// 梯段水平投影的长度(
        /// </summary>
        double StairHeight { get; }

        /// <summary>
        /// 底标高与加梯板的偏移量
        /// </summary>
        double BaseOffset { get; }

        /// <summary>
        /// 梯板厚
        /// </summary>
        double StairFloorThick { get; }

        /// <summary>
        /// 平台厚
        /// </summary>
        double LandingThick { get; }

        /// <summary>
        /// 楼梯井宽（）梯段总宽-梯段宽
        /// </summary>
        double StairWellWidth { get; }

        /// <summary>
        /// 中间平台门偏移量
        /// </summary>
        double StairOffset { get; }

        /// <summary>
        /// 与起始平台横梁的偏移量
        /// </summary>
        double StartLandingBeamOffset { get; }

        /// <summary>
        /// 与末端平台横梁的偏移量
        /// </summary>
        double EndLandingBeamOffset { get; }

        /// <summary>
        /// 平台横梁的宽
        /// </summary>
        double LandingBeamWidth { get; }

        /// <summary>
        /// 平台横梁的高
        /// </summary>
        double LandingBeamHeight { get; }

        /// <summary>
        /// 平台横梁的宽
        /// </summary>
        double LandingBeamWidth2 { get; }

        /// <summary>
        /// 平台横梁的高
        /// </summary>
        double LandingBeamHeight2 { get; }

        /// <summary>
        /// 底部平台横梁的宽
        /// </summary>
        double BottomLandingBeamWidth { get; }

        /// <summary>
        /// 底部平台横梁的高
        /// </summary>
        double BottomLandingBeamHeight { get; }
    }
}
