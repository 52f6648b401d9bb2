using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 楼梯配置器
    /// </summary>
    public interface IStairsConfig {
        /// <summary>
        /// 标注的插入位置（相对于红线的位置）
        /// </summary>
        InsertLocations InsertLocation { get; }

        /// <summary>
        /// 楼梯样式
        /// </summary>
        StairsStyles StairsStyle { get; }

        /// <summary>
        /// 底端层
        /// </summary>
        Level BaseLevel { get; }

        /// <summary>
        /// 顶端层
        /// </summary>
        Level TopLevelR { get; }

        /// <summary>
        /// 底标高偏移值
        /// </summary>
        double BaseOffset { get; }
        /// <summary>
        /// 顶标高偏移值
        /// </summary>
        double TopOffset { get; }

        /// <summary>
        /// 踏步宽
        /// </summary>
        double TreadDepth { get; }
        /// <summary>
        /// 踏步高
        /// </summary>
        double RiserHeight { get; }
        /// <summary>
        /// 总踢面数
        /// </summary>
        int RisersNumberTotal { get; }



        /// <summary>
        /// 梯段1踢面数
        /// </summary>
        int RisersNumber1 { get; }
        /// <summary>
        /// 梯段2踢面数
        /// </summary>
        int RisersNumber2 { get; }
        /// <summary>
        /// 梯段3踢面数
        /// </summary>
        int RisersNumber3 { get; }

        /// <summary>
        /// 当梯段相同时为梯段的宽
        /// 当梯段不相同时为中间梯段的宽
        /// </summary>
        double RunWidth { get; }
        /// <summary>
        /// 两个侧边梯段的宽度，如果为null 则侧边梯段和中间梯段一样宽
        /// </summary>
        double? RunWidthSide { get; }


        /// <summary>
        /// 梯段整跑中踏步板所占的高度
        /// </summary>
        double StairsSpan { get; }

        /// <summary>
        /// 梯段坡度
        /// </summary>
        double StairsSlope { get; }


        /// <summary>
        /// 楼梯梁的类型
        /// </summary>
        StairTypeOptions StairTypeOption { get; }

        /// <summary>
        /// 楼梯梁的生成方式
        /// </summary>
        StairBeamOptions StairBeamOption { get; }
        /// <summary>
        /// 踏步板的厚度
        /// </summary>
        double? TreadThickness { get; }
        /// <summary>
        /// 踢面板的厚度
        /// </summary>
        double? RiserThickness { get; }
        /// <summary>
        /// 楼梯板的厚度
        /// </summary>
        double? SlabThickness { get; }

        /// <summary>
        /// 楼梯下表面的形式
        /// </summary>
        SlabUnderFaceStyles SlabUnderFaceStyle { get; }

        /// <summary>
        /// 楼梯梁的宽度
        /// </summary>
        double? StairBeamWidth { get; }
        /// <summary>
        /// 楼梯梁的高度
        /// </summary>
        double? StairBeamHeight { get; }
        /// <summary>
        /// 楼梯梁的位置
        /// </summary>
        StairBeamPositions StairBeamPosition { get; }
        /// <summary>
        /// 楼梯梁的偏移量
        /// </summary>
        double? StairBeamToTreadLen { get; }


        /// <summary>
        /// 平台横梁的宽度
        /// </summary>
         double? LandingBeamWidth { get; }
        /// <summary>
        /// 平台横梁的高度
        /// </summary>
        double? LandingBeamHeight { get; }


        /// <summary>
        /// 梯段平行偏移量
        /// </summary>
        double? RunParallelOffset { get; }
        /// <summary>
        /// 梯段是否等分
        /// </summary>
        bool EqualizeRuns { get; }

        /// <summary>
        /// 平台宽度
        /// </summary>
        double? LandingWidth { get; }
        /// <summary>
        /// 平台长度1
        /// </summary>
        double? LandingLength1 { get; }
        /// <summary>
        /// 平台长度2
        /// </summary>
        double? LandingLength2 { get; }
        /// <summary>
        /// 回折楼梯的平台类型
        /// </summary>
        LangdingTypeOptions LangdingTypeOption { get; }

        /// <summary>
        /// 是否创建扶手
        /// </summary>
        HandRailOptions HandRailOption { get; }


        /// <summary>
        /// 楼梯相关的扩展参数
        /// </summary>
         NamedParamSet Parameters { get; }
        /// <summary>
        /// 执行楼梯的放样
        /// </summary>
         void Execute();
    }
}
