namespace ZENTANOR.RevitColumn.Columns

{
    /// <summary>
    /// Values are grouped by range: the 100000 series is Chinese, 110000 is European and 120000 is
    /// American. New members belong inside their group's range.
    /// </summary>
    public enum ArcColumnStyle
    {
        /// <summary>
        /// 中国梯次圆柱1
        /// </summary>
        ChCycle1 = 100000,
        /// <summary>
        /// 中国梯次圆柱2
        /// </summary>
        ChCycle2 = 100001,
        /// <summary>
        /// 中国梯次方柱1
        /// </summary>
        ChSquare1 = 100002,
        /// <summary>
        /// 中国梯次方柱2
        /// </summary>
        ChSquare2 = 100003,
        /// <summary>
        /// 欧洲坡向标准矩形截面
        /// </summary>	
        EuTlkStandard = 110000,
        /// <summary>
        /// 欧洲坡向矩形工字
        /// </summary>
        EuTlkGZ = 110001,
        /// <summary>
        /// 美国矩形
        /// </summary>	
        UsRectangle = 120000,
        /// <summary>
        /// 美国圆形
        /// </summary>
        UsCycle = 120001,
        /// <summary>
        /// 美国防火带矩形
        /// </summary>	
        UsAtRectangle = 120002,
        /// <summary>
        /// 美国加肋墙垛矩形
        /// </summary>
        UsVtRectangle = 120003,
        /// <summary>
        /// 美国加肋墙垛圆形
        /// </summary>
        UsVtCycle = 120004,
        /// <summary>
        /// 美国圆钢管
        /// </summary>
        UsMetalCycle = 120005,
        /// <summary>
        /// 美国角向墙垛矩形
        /// </summary>	
        UsAaRectangle = 120006,
        /// <summary>
        /// 美国等宽墙垛矩形
        /// </summary>
        UsVaRectangle = 120007
    }

}
