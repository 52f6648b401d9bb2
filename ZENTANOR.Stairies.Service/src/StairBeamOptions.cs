/*
 * Gives the four beam settings the integer codes 0 to 3 by declaration order, and maps each
 * command or form name onto one of them, so parsing any alias yields one of those four values.
 * Because each value carries many names, turning a value back into text may give any one of them,
 * so compare values, not strings.
 */
namespace ZENTANOR.Stairies.Service {
    /// <summary>
    /// 梯段底部梁的配置参数
    /// </summary>
    public enum StairBeamOptions
    {
        /// <summary>
        /// 根据楼梯类型确定，如果顶标高高于上跑的踏步板则设置为NoLangdingBeam，否则设置为UseLangdingBeam
        /// </summary>
        UseLangdingBeam = 0,
        /// <summary>
        /// 不使用休息平台梁（ 通常是上跑高于平台板面），此时与梯段的斜梁的起点和终点分别设置为平台下表面
        /// </summary>
        NoLangdingBeam,
        /// <summary>
        /// 正放斜梁
        /// </summary>
        ZhengBeam,
        /// <summary>
        /// 方放斜梁
        /// </summary>
        FangBeam,

        // The same values under the names the stair commands and forms use.
        有平台梁 = UseLangdingBeam,
        梯梁1 = UseLangdingBeam,
        HasLandingBeam = UseLangdingBeam,
        YesPlatformBeam = UseLangdingBeam,
        Exist = UseLangdingBeam,
        OutSide = UseLangdingBeam,
        ExistLandingBeam = UseLangdingBeam,
        LandingBeam = UseLangdingBeam,
        /// <summary>
        /// Normal is 0, the same as an unset or default field.
        /// </summary>
        Normal = UseLangdingBeam,
        正反梁 = UseLangdingBeam,
        LandingBeamAndStepBeam = UseLangdingBeam,
        HaveBeam = UseLangdingBeam,
        无平台梁 = NoLangdingBeam,
        梯梁2 = NoLangdingBeam,
        NoLandingBeam = NoLangdingBeam,
        NoPlatformBeam = NoLangdingBeam,
        /// <summary>
        /// None here is 1, NoLangdingBeam, not 0, so a zero value means UseLangdingBeam.
        /// </summary>
        None = NoLangdingBeam,
        Inside = NoLangdingBeam,
        NoBeam = NoLangdingBeam,
        Without = NoLangdingBeam,
        无 = NoLangdingBeam,
        NoneBeam = NoLangdingBeam,
        /// <summary>
        /// The aliases from here on resolve to 2 for ZhengBeam and 3 for FangBeam.
        /// </summary>
        正梁 = ZhengBeam,
        梯梁正梁 = ZhengBeam,
        Positive = ZhengBeam,
        BeamStairPositive = ZhengBeam,
        Forward = ZhengBeam,
        OutReverse = ZhengBeam,
        AboveLandingFrame_A = ZhengBeam,
        InBeam = ZhengBeam,
        OppositePlatformBeam = ZhengBeam,
        C5LandingBeamAndStepBeam = ZhengBeam,
        PositiveBeam = ZhengBeam,
        反梁 = FangBeam,
        梯梁反梁 = FangBeam,
        Negative = FangBeam,
        BeamStairNegative = FangBeam,
        Inverted = FangBeam,
        InReverse = FangBeam,
        AboveLandingFrame_B = FangBeam,
        OutBeam = FangBeam,
        OppositeLandingBeam = FangBeam,
        C5StepLayoutBeam = FangBeam,
        NegativeBeam = FangBeam,
    };
}
