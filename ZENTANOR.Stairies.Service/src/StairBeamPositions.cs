namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 楼梯梁的位置
    /// </summary>
    public enum StairBeamPositions
    {
        /// <summary>
        /// None is 0, the default. The others take 1 to 4 in declaration order, so reordering them
        /// changes their values.
        /// </summary>
        None = 0,
        /// <summary>
        /// 踏步板左右侧都有梁
        /// </summary>
        LeftRight,
        /// <summary>
        /// 踏步中分
        /// </summary>
        Center,
        /// <summary>
        /// 踏步板左侧有梁
        /// </summary>
        Left,
        /// <summary>
        /// 踏步板右侧有梁
        /// </summary>
        Right,

        // The same values under the names the stair commands and forms use.
        无梯梁 = None,
        NoBeam = None,
        两侧 = LeftRight,
        Both = LeftRight,
        BothSide = LeftRight,
        Bothsides = LeftRight,
        All = LeftRight,
        中间 = Center,
        Mid = Center,
        MidOfWidth = Center,
        Middle = Center,
        左侧 = Left,
        BorderLeft = Left,
        LeftSide = Left,
        Outside = Left,
        右侧 = Right,
        BorderRight = Right,
        RightSide = Right,
        Inside = Right,
    };
}
