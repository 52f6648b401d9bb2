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
        FeiZhengTi = 2,

        // The same values under the names the stair commands and forms use.
        无 = None,
        直线相交 = None,
        NoLandingType = None,
        NONE = None,
        整体平台 = ZhengTi,
        Intergrated = ZhengTi,
        Single = ZhengTi,
        Integral = ZhengTi,
        EntireLanding = ZhengTi,
        Internal = ZhengTi,
        IntegralPltform = ZhengTi,
        Wholeness = ZhengTi,
        非整体平台 = FeiZhengTi,
        NotIntergrated = FeiZhengTi,
        Double = FeiZhengTi,
        NotIntegral = FeiZhengTi,
        NotEntireLanding = FeiZhengTi,
        External = FeiZhengTi,
        NonIntegralPltform = FeiZhengTi,
        NonIntegral = FeiZhengTi,
        NonWholeness = FeiZhengTi,
    };
}
