namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 楼梯构件的类型
    /// </summary>
    public enum StairsClassType
    {
        /// <summary>
        /// Unknow takes 0 implicitly, so an unset value reads as Unknow. Later members follow from
        /// 1 in declaration order.
        /// </summary>
        Unknow,
        /// <summary>
        /// 楼梯
        /// </summary>
        Stairs,
        /// <summary>
        /// 梯段
        /// </summary>
        StairsRun,
        /// <summary>
        /// 平台
        /// </summary>
        StairsLanding,
        /// <summary>
        /// 梯段和平台共同组成的区域
        /// </summary>
        StairsPath,
        /// <summary>
        /// 栏杆
        /// </summary>
        Railing,
        /// <summary>
        /// 扶手
        /// </summary>
        HandRail
    };
}
