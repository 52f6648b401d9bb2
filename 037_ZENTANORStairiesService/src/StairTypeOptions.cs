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
        BeamStairs
    };
}
