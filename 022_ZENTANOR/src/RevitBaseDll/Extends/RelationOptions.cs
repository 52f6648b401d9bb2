namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 向量在平面上的方位：四个坐标轴方向（带 U）与其间的四个象限
    /// </summary>
    public enum RelationOptions
    {
        /// <summary> 东（X 轴正向） </summary>
        EU,
        /// <summary> 第一象限 </summary>
        I,
        /// <summary> 北（Y 轴正向） </summary>
        NU,
        /// <summary> 第二象限 </summary>
        N,
        /// <summary> 西（X 轴负向） </summary>
        WU,
        /// <summary> 第三象限 </summary>
        W,
        /// <summary> 南（Y 轴负向） </summary>
        SU,
        /// <summary> 第四象限 </summary>
        S,
        /// <summary> 其它 </summary>
        E,
    }
}
