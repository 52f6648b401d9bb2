namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 施工图导入在构件上另存的数据项（按 DataEnum 保存）：曲线上的尺寸和文字即生成标注读的尺寸模型数据、注释模型数据，其余编号接在 DataEnum 之后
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
        CurveDimensionVer2 = (int)RevitBaseDll.DataEnum.尺寸模型数据,
        /// <summary>
        /// 曲线上的文字
        /// </summary>
        CurveTextDataVer2 = (int)RevitBaseDll.DataEnum.注释模型数据,
        /// <summary>
        /// 梁所含的跨线编号
        /// </summary>
        ContainPointCurveStrideIds = 1004,
    }
}
