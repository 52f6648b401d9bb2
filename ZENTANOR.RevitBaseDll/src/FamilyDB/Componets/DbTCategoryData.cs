namespace ZENTANOR.FamilyDB.Componets
{
    /// <summary>
    /// 构件分类（Std_ZentanorCategory_Tb的一行）
    /// </summary>
    public class DbTCategoryData
    {
        /// <summary> 分类编号 </summary>
        public int ZentanorCategory { get; set; }
        /// <summary> 分类名称 </summary>
        public string ZentanorCategoryName { get; set; }
        /// <summary> 排序 </summary>
        public int DataOrder { get; set; }
    }
}
