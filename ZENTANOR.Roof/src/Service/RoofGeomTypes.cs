namespace ZENTANOR.Roof.Service
{
    /// <summary>
    /// 屋顶几何类型
    /// </summary>
    public enum RoofGeomTypes
    {
        /// <summary>
        /// 平屋顶
        /// </summary>
        Common,
        /// <summary>
        /// 单坡屋顶：坡度线一侧的边起坡
        /// </summary>
        SameSlope,
        /// <summary>
        /// 双坡屋顶
        /// </summary>
        UnilSlope,
        /// <summary>
        /// 四坡屋顶
        /// </summary>
        CrossSlope,
        /// <summary>
        /// 多坡屋顶：每条直边同坡
        /// </summary>
        MulitSlope,
        /// <summary>
        /// 弧形屋顶
        /// </summary>
        ArchSlope,
        /// <summary>
        /// 攒尖屋顶
        /// </summary>
        Spike,
        // The setup forms' names of the same patterns: the plan (flat) roof, the single, four and
        // multi slope roofs and the arched roof.
        Rectangle = Common,
        SglSlope = SameSlope,
        FourSlope = CrossSlope,
        MultSlope = MulitSlope,
        Arc = ArchSlope,
    }
}
