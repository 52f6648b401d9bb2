namespace ZENTANOR.RevitDimension.Dimensions
{
    /// <summary>
    /// 尺寸标注命令模式
    /// </summary>
    public enum DimensionCommandType
    {
        /// <summary>
        /// 标注中心
        /// </summary>
        Center,
        /// <summary>
        /// 标注厚度
        /// </summary>
        Thickness,
        /// <summary>
        /// 定位对齐
        /// </summary>
        PositionAlign,
        /// <summary>
        /// 线长对齐
        /// </summary>
        LineLengthAlign,

        /// <summary>
        /// 不重复标注
        /// </summary>
        NoRepeat,
    }
}
