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
