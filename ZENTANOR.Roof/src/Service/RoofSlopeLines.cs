namespace ZENTANOR.Roof.Service
{
    /// <summary>
    /// 坡度线方向
    /// </summary>
    public enum RoofSlopeLines
    {
        /// <summary>
        /// 不用坡度线（平屋顶、四坡屋顶）
        /// </summary>
        None,
        /// <summary>
        /// 沿边界平面的 X 方向
        /// </summary>
        X,
        /// <summary>
        /// 沿边界平面的 Y 方向
        /// </summary>
        Y,
        /// <summary>
        /// 所有边（多坡屋顶）
        /// </summary>
        All,
        // The setup forms' names.
        XLine = X,
        YLine = Y,
        Default = None,
    }
}
