namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// 相对位置关系
    /// </summary>
    public enum RelationOptions
    {
        /// <summary>
        /// Numbering starts at 1, so default(RelationOptions) = 0 is not a valid relation.
        /// </summary>
        RightUp = 1,
        RightDown = 2,
        LeftUp = 3,
        LeftDown = 4,
        Left = 5,
        Right = 6,
        Up = 7,
        Down = 8,
        Override = 9,
        // 标高符号的方位 (the floor part's level tags name the corners so)
        右上 = RightUp,
        右下 = RightDown,
        左上 = LeftUp,
        左下 = LeftDown
    }
}
