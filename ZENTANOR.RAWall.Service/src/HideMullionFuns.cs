namespace ZENTANOR.RAWall.Service
{
    //隐藏幕墙网格的方式
    //0(不隐藏幕墙网格)
    //1(隐藏垂直幕墙网格)
    //2(隐藏水平幕墙网格
    public enum HideMullionFuns
    {
        /// <summary>
        /// Order matches the numbered list above: 0 None, 1 Vertical, 2 Horizontal.
        /// </summary>
        None, Vertical, Horizontal
    }
}
