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
        FangBeam
    };
}
