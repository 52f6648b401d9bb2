namespace ZENTANOR.T3ptToRevit.UserListDatas
{
    /// <summary>
    /// 构件统计表中不按构件取值的固定文字
    /// </summary>
    public static class LabelListData
    {
        /// <summary>
        /// 参数列
        /// </summary>
        public const string LABEL_SZ_A_PARAM = "-";
        /// <summary>
        /// 规格列
        /// </summary>
        public const string LABEL_SZ_A_SPEC = "-";
        /// <summary>
        /// 面积列
        /// </summary>
        public const string LABEL_MZ_MJ_BZA = "-";
    }
}
