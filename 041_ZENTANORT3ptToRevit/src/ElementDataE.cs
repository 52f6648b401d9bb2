namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 施工图导入在构件上另存的数据项（按 DataEnum 保存，编号接在 DataEnum 之后）
    /// </summary>
    public enum ElementDataE
    {
        /// <summary>
        /// 暗柱所在墙的参照线
        /// </summary>
        WallReferenceLine = 1001,
        /// <summary>
        /// 曲线上的尺寸标注
        /// </summary>
        CurveDimensionVer2 = 1002,
        /// <summary>
        /// 曲线上的文字
        /// </summary>
        CurveTextDataVer2 = 1003,
        /// <summary>
        /// 梁所含的跨线编号
        /// </summary>
        ContainPointCurveStrideIds = 1004,
    }
}
