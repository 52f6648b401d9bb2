using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBeam.STS {
    /// <summary>
    /// 门式刚架梁类型
    /// </summary>
    public enum BeamCategorys {
        /// <summary>
        /// 等截面梁1a
        /// </summary>
        BeamEq1A,
        /// <summary>
        /// 变截面梁2a
        /// </summary>
        BeamUnEq2A,
        /// <summary>
        /// 变截面梁2b
        /// </summary>
        BeanUnEq2B,
        /// <summary>
        /// 变截面梁3a
        /// </summary>
        BeamUnEq3A,
    }

    /// <summary>
    /// 梁模型的类别
    /// </summary>
    public enum BeamTypes {
        /// <summary>
        /// 单跨
        /// </summary>
        Single,
    }
}

namespace ZENTANOR.RevitBeam.Underprop {
    /// <summary>
    /// 上下柱侧面支撑的类别
    /// </summary>
    public enum LinkType {
        /// <summary>
        /// 上柱的支撑
        /// </summary>
        Top = 1,
        /// <summary>
        /// 下柱的支撑
        /// </summary>
        Down = 2,
        /// <summary>
        /// 中柱的支撑
        /// </summary>
        Center = 3
    }
}
