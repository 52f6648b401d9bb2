namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 回折楼梯的楼梯类型
    /// </summary>
    public enum LangdingTypeOptions
    {
        /// <summary>
        /// None, value 0, is the default when no turnback landing type is chosen.
        /// </summary>
        None = 0,
        /// <summary>
        /// 正体
        /// </summary>
        ZhengTi = 1,
        /// <summary>
        /// 非正体
        /// </summary>
        FeiZhengTi = 2
    };
}
