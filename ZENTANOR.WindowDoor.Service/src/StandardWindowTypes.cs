namespace ZENTANOR.WindowDoor.Service
{
    /// <summary>
    /// 定义标准化的窗类别名称，供反射的时候使用
    /// </summary>
    public enum StandardWindowTypes
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        Unknow = -1,

        /// <summary>
        /// 固定窗
        /// </summary>
        GuDing,
        /// <summary>
        /// Names ending in S are single-leaf and D double-leaf, as with the door types.
        /// </summary>
        PingKaiS,
        PingKaiD,
        TuiLaS,
        TuiLaD,
        LiZhuanS,
        LiZhuanD,
        BaiYePuTong,
        TuChuang,
    }
}
