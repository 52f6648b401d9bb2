namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 楼梯下表面的形式
    /// </summary>
    public enum SlabUnderFaceStyles
    {
        /// <summary>
        /// None is 0. PingHuaStyle and JieTiStyle take 1 and 2 implicitly.
        /// </summary>
        None = 0,
        /// <summary>
        /// 平滑斜板
        /// </summary>
        PingHuaStyle,
        /// <summary>
        /// 踏步斜板
        /// </summary>
        JieTiStyle

    };
}
