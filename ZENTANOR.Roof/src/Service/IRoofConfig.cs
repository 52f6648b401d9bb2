using Autodesk.Revit.DB;

namespace ZENTANOR.Roof.Service
{
    /// <summary>
    /// 屋顶参数配置
    /// </summary>
    public interface IRoofConfig
    {
        /// <summary>
        /// 屋顶几何类型
        /// </summary>
        RoofGeomTypes GeomType { get; }

        /// <summary>
        /// 屋顶标高
        /// </summary>
        Level Level { get; }

        /// <summary>
        /// 屋顶类型
        /// </summary>
        RoofType RoofType { get; }

        /// <summary>
        /// 屋顶坡度（度）；弧形屋顶为拱高（毫米）
        /// </summary>
        double[] SlopeAnglies { get; }

        /// <summary>
        /// 屋檐外挑长度（毫米）
        /// </summary>
        double ExtendOffset { get; }

        /// <summary>
        /// 底部标高偏移（毫米）
        /// </summary>
        double LevelOffset { get; }

        /// <summary>
        /// 屋顶厚度（毫米），小于 0 时取屋顶类型的厚度
        /// </summary>
        double Thickness { get; }

        /// <summary>
        /// 坡度线方向
        /// </summary>
        RoofSlopeLines RoofSlopeLine { get; }
    }
}
