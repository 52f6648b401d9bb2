namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 墙移动后定位线所在：WallOffSetForm.i 的取值（0 中心线、2 外边线、3 内边线）
    /// </summary>
    public static class wLoction
    {
        public const int Center = 0;
        public const int Out = 2;
        public const int In = 3;
    }
}
