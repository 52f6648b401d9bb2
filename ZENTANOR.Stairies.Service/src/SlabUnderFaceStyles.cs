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
        JieTiStyle,

        // The same values under the names the stair commands and forms use.
        无 = None,
        Normal = None,
        平滑式 = PingHuaStyle,
        Flat = PingHuaStyle,
        Smooth = PingHuaStyle,
        SmoothType = PingHuaStyle,
        阶梯式 = JieTiStyle,
        Step = JieTiStyle,
        Stepped = JieTiStyle,
        StairStepped = JieTiStyle,
        Steps = JieTiStyle,
        Ladder = JieTiStyle,
        StepType = JieTiStyle,
        TreadRiserType = JieTiStyle,
    };
}
