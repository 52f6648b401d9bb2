namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 楼梯的样式
    /// </summary>
    public enum StairsStyles
    {
        /// <summary>
        /// 没有定义的楼梯样式
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// 直跑单梯段
        /// </summary>
        SingleStraightStairs,
        /// <summary>
        /// 直跑双梯段  -  双跑平行楼梯
        /// </summary>
        DoubleStraightStairs,
        /// <summary>
        /// 双跑平行楼梯
        /// </summary>
        DoubleParallelStairs = 3,
        /// <summary>
        /// 三跑平行楼梯
        /// </summary>
        ThreeParallelStairs = 4,
        /// <summary>
        /// 双跑对折楼梯
        /// </summary>
        DoubleSpliteParallelStairs = 5,
        /// <summary>
        /// 双跑旋转楼梯
        /// </summary>
        DoubleSpliteRolateStairs = 6,
        /// <summary>
        /// 双跑倒L形楼梯
        /// </summary>
        DoubleSingleRolateStairs = 7,
        /// <summary>
        /// 三跑楼梯
        /// </summary>
        ThreeTreadStairs = 8,
        /// <summary>
        /// 角楼梯
        /// </summary>
        TriangleStairs = 9,
        /// <summary>
        /// 袖形楼梯
        /// </summary>
        ForfexStairs = 10,
        /// <summary>
        /// 交叉楼梯
        /// </summary>
        AcrossStairs = 11,
        /// <summary>
        /// 弧形楼梯
        /// </summary>
        ArcStairs = 12,
        /// <summary>
        /// 电梯楼梯
        /// </summary>
        ElectricityStairs=13,
        /// <summary>
        /// 带自动扶梯
        /// </summary>
        AutoRailStairs,
        /// <summary>
        /// 平板楼梯
        /// </summary>
        FloorStairs,
        /// <summary>
        /// 旗形平板楼梯
        /// </summary>
        SingleFloorStairs
    };
}
