namespace ZENTANOR.RevitSlab.Verandah
{
    /// <summary>
    /// 定位方式
    /// </summary>
    public enum LocationWay
    {
        /// <summary>
        /// 墙边
        /// </summary>
        Wall = 1,
        /// <summary>
        /// 梁边
        /// </summary>
        Beam = 2
    }

    /// <summary>
    /// 阳台类型
    /// </summary>
    public enum VerandahStyle
    {
        /// <summary>
        /// 矩形
        /// </summary>
        Rectangle = 0,

        /// <summary>
        /// 斜角
        /// </summary>
        Bevel,

        /// <summary>
        /// 圆角
        /// </summary>
        CircleCorner,

        /// <summary>
        /// 圆弧
        /// </summary>
        CircleArc,

        /// <summary>
        /// 线弧
        /// </summary>
        LineArc,

        /// <summary>
        /// 阳光板
        /// </summary>
        Sunshine,

        /// <summary>
        /// 遮阳板
        /// </summary>
        Shade,

        /// <summary>
        /// 内凹
        /// </summary>
        Concave,

        /// <summary>
        /// 疙瘩
        /// </summary>
        Knaggy,

        /// <summary>
        /// 疙瘩圆弧
        /// </summary>
        KnaggyArc
    }

    /// <summary>
    /// 阳台墙类型
    /// </summary>
    public enum VerandahWallStyle
    {
        /// <summary>
        /// 宝顶
        /// </summary>
        SingleWall = 0,

        /// <summary>
        /// 帽檐帽顶
        /// </summary>
        HatTopWall,

        /// <summary>
        /// 帽檐
        /// </summary>
        HatMiddleWall
    }

    /// <summary>
    /// 阳台梁类型
    /// </summary>
    public enum VerandahBeamStyle
    {
        /// <summary>
        /// 矩形梁
        /// </summary>
        RectangleBeam = 0,

        /// <summary>
        /// L型梁
        /// </summary>
        LBeam
    }
}
