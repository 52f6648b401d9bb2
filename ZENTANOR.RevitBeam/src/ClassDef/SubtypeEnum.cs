namespace ZENTANOR.RevitBeam.ClassDef
{
    /// <summary>
    /// 梁构件的子类型，存于构件数据（DataEnum.SubTypeEnum）
    /// </summary>
    public enum SubtypeEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 系杆
        /// </summary>
        XG = 1,
    }
}
