using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 基础的类型枚举
    /// </summary>
    public enum FoundationTypes
    {
        /// <summary>
        /// 柱下单独基础
        /// </summary>
        ZhuXiaDuLiJC,
        /// <summary>
        /// 桩基础
        /// </summary>
        ZhuangJC,
        /// <summary>
        /// 承台基础
        /// </summary>
        ChengTaiJC,
        /// <summary>
        /// 墙下条形
        /// </summary>
        WallUnderTJ,
        /// <summary>
        /// 框架柱下条形
        /// </summary>
        ColumnUnderTJ,
        /// <summary>
        /// 基础命令与其设定窗体的类型：命令以前一个名称打开窗体，窗体以后一个名称给出同一类型
        /// </summary>
        WallBar,
        Wall = WallBar,
        StakeBar,
        column = StakeBar,
        Support,
        SloWEdge = Support,
        SelfColumn,
        SelfStake = SelfColumn,
        SelfColumn_NoStruct,
        Stake = SelfColumn_NoStruct,
        /// <summary>
        /// 按点、按线布置的基础（ByPoint、ByCurve）
        /// </summary>
        独立基础,
        杯口基础,
        锥形基础,
        条形基础,
        坡屋面基础,
        墙下条形基础,
        承台,
        柱下独基,
        桩基,
        条基,
        垫层,
        桩承台,
        圈梁,
    }
    /// <summary>
    /// 基础构件的传递数据
    /// </summary>
    public interface IFoundationConfig
    {
        /// <summary>
        /// 附加数据
        /// </summary>
        object TransferData { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        FoundationTypes FoundationType { get; }
        /// <summary>
        /// 标高
        /// </summary>
        Level RefLevel { get; }
        /// <summary>
        /// 参考检测
        /// </summary>
        bool CheckRelation { get; }
        /// <summary>
        /// 偏移
        /// </summary>
        double? OffsetBase { get; }
        /// <summary>
        /// 绕角度
        /// </summary>
        double? InsertAngle { get; }
        /// <summary>
        /// 指定的参数
        /// </summary>
        NamedParamSet Parameters { get; }
        /// <summary>
        /// 抽象的参数扩展
        /// </summary>
        NamedParamSet ParametersExtend { get; }
        /// <summary>
        /// 实际自定义参数
        /// </summary>
        NamedParamSet ParametersExtend1 { get; }

    }
}
