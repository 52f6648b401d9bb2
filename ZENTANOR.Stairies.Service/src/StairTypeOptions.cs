namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 楼梯梁的类型
    /// </summary>
    public enum StairTypeOptions
    {
        /// <summary>
        /// 板式楼梯
        /// </summary>
        SlabStairs = 0,
        /// <summary>
        /// 梁式楼梯
        /// </summary>
        BeamStairs,

        // The same values under the names the stair commands and forms use.
        SlabStair = SlabStairs,
        Slab = SlabStairs,
        SlabStyle = SlabStairs,
        BoardStylp = SlabStairs,
        PmShi = SlabStairs,
        PanTypeStairs = SlabStairs,
        TwoTreadStairBoard = SlabStairs,
        板式梯 = SlabStairs,
        板式楼梯 = SlabStairs,
        打底梯 = SlabStairs,
        SeperateSlabTead = SlabStairs,
        BeamStair = BeamStairs,
        Beam = BeamStairs,
        BeamStyle = BeamStairs,
        GuoLiangShi = BeamStairs,
        BeamTypeStairs = BeamStairs,
        TwoTreadStairBeams = BeamStairs,
        梁式梯 = BeamStairs,
        梁式楼梯 = BeamStairs,
        梁式梯段 = BeamStairs,
        AutoClassify = BeamStairs,
        StandardType = SlabStairs,
    };
}
