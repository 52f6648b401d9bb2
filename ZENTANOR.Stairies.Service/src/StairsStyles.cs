/*
 * Gives each stair layout a fixed integer code, from 0 for an undefined layout up to 16, and lets
 * each layout after Unknow be reached under four more names, while Unknow has one. Values 3 to 13
 * are set explicitly, while 1, 2 and 14 to 16 follow from declaration order, so moving one of
 * those members renumbers it. Parsing any alias with Enum.Parse yields the base value, but turning
 * a value back into text may return any of its names, so store or compare the integer rather than
 * the string.
 */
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
        SingleFloorStairs,

        // The same values under the names the stair commands and forms use.
        ZentanorNone = Unknow,
        /// <summary>
        /// The number-word aliases equal the numeric codes: One is 1, Two is 2, and so on up to
        /// Twelve, which is ArcStairs at 12. The words stop there, so codes 13 to 16 use short
        /// names such as Elec instead. Each group then lists a Zentanor-prefixed name, a Chinese
        /// name and an English descriptive name.
        /// </summary>
        One = SingleStraightStairs,
        ZentanorSingleStraightStairs = SingleStraightStairs,
        单直跑 = SingleStraightStairs,
        SingleCofferedShaft = SingleStraightStairs,
        Two = DoubleStraightStairs,
        ZentanorDoubleStraightStairs = DoubleStraightStairs,
        双跑联排 = DoubleStraightStairs,
        SingleTwoFirstTreadsInSlope = DoubleStraightStairs,
        /// <summary>
        /// Three names DoubleParallelStairs at 3, not ThreeParallelStairs, which Four names, so
        /// match by number, not by the word in the member name.
        /// </summary>
        Three = DoubleParallelStairs,
        ZentanorDoubleParallelStairs = DoubleParallelStairs,
        双跑平行 = DoubleParallelStairs,
        SingleTwoLastTreadsInSlope = DoubleParallelStairs,
        Four = ThreeParallelStairs,
        ZentanorThreeParallelStairs = ThreeParallelStairs,
        三跑平行 = ThreeParallelStairs,
        QuarterWindingLeftRightUp = ThreeParallelStairs,
        Five = DoubleSpliteParallelStairs,
        ZentanorDoubleSpliteParallelStairs = DoubleSpliteParallelStairs,
        双跑T形合并 = DoubleSpliteParallelStairs,
        QuarterWindingRightLeftUp = DoubleSpliteParallelStairs,
        Six = DoubleSpliteRolateStairs,
        ZentanorDoubleSpliteRolateStairs = DoubleSpliteRolateStairs,
        双跑T形旋转 = DoubleSpliteRolateStairs,
        HalfWindingCircular = DoubleSpliteRolateStairs,
        Seven = DoubleSingleRolateStairs,
        ZentanorDoubleSingleRolateStairs = DoubleSingleRolateStairs,
        双跑一字旋转 = DoubleSingleRolateStairs,
        HalfWindingElliptic = DoubleSingleRolateStairs,
        Eight = ThreeTreadStairs,
        ZentanorThreeTreadStairs = ThreeTreadStairs,
        三跑TT = ThreeTreadStairs,
        HalfWindingBusinessEnd = ThreeTreadStairs,
        Nine = TriangleStairs,
        ZentanorTriangleStairs = TriangleStairs,
        三跑三角 = TriangleStairs,
        QuarterWindingJogged = TriangleStairs,
        Ten = ForfexStairs,
        ZentanorForfexStairs = ForfexStairs,
        三跑剪刀 = ForfexStairs,
        HalfWindingTwoFirstTreadsInSlope = ForfexStairs,
        Eleven = AcrossStairs,
        ZentanorAcrossStairs = AcrossStairs,
        三跑跨层 = AcrossStairs,
        HalfWindingTwoLastTreadsInSlope = AcrossStairs,
        Twelve = ArcStairs,
        ZentanorArcStairs = ArcStairs,
        三跑圆弧 = ArcStairs,
        QuarterWindingTwoLastTreadsInSlope = ArcStairs,
        /// <summary>
        /// Elec, Auto, Floor and SingleRunFloor resolve to 13, 14, 15 and 16. The last three codes
        /// come from declaration order after ElectricityStairs=13.
        /// </summary>
        Elec = ElectricityStairs,
        ZentanorElectricityStairs = ElectricityStairs,
        电梯井道 = ElectricityStairs,
        SingleTwoLastMidTreadsInSlope = ElectricityStairs,
        Auto = AutoRailStairs,
        ZentanorAutoRailStairs = AutoRailStairs,
        自动扶梯 = AutoRailStairs,
        SingleTwoFirstMidTreadsInSlope = AutoRailStairs,
        Floor = FloorStairs,
        ZentanorFloorStairs = FloorStairs,
        超长坡道 = FloorStairs,
        QuarterWindingTwoFirstMidTreadsInSlope = FloorStairs,
        SingleRunFloor = SingleFloorStairs,
        ZentanorSingleFloorStairs = SingleFloorStairs,
        超长单坡道 = SingleFloorStairs,
        QuarterWindingTwoLastMidTreadsInSlope = SingleFloorStairs,
    };
}
