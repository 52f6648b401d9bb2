namespace ZENTANOR.StStairies.StairsCheck
{
    /// <summary>
    /// 构件位置类型
    /// </summary>
    public enum StairCheckPosition
    {
        /// <summary>
        /// 不定义
        /// </summary>
        None = 0,
        /// <summary>
        /// 休息平台高宽度是否合理
        /// </summary>
        LandingHeight = 1,
        /// <summary>
        /// 梯段高度判断
        /// </summary>
        StairRun = 2,
        /// <summary>
        /// 休息平台进深判断
        /// </summary>
        LandingWidth = 3,
    }


}
