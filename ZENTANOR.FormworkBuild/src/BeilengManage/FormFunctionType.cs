namespace ZENTANOR.FormworkBuild.BeilengManage
{
    /// <summary>
    /// 窗体功能类型
    /// </summary>
    public enum FormFunctionType
    {
        /// <summary>
        /// 创建背楞
        /// </summary>
        CreateBeileng = 0,

        /// <summary>
        /// 编辑背楞
        /// </summary>
        EditBeileng = 1,

        /// <summary>
        /// 编辑模板
        /// </summary>
        EditTemplate = 2
    }
}
