namespace ZENTANOR.DotNetDll.RUtility
{
    /// <summary>
    /// 已安装的Revit产品：名称、类型、版本、安装目录和.addin文件目录
    /// </summary>
    public class RevitProduct
    {
        public string Name { get; set; }

        public ProductType Product { get; set; }

        public RevitVersion Version { get; set; }

        /// <summary>
        /// 安装目录，以目录分隔符结尾
        /// </summary>
        public string InstallLocation { get; set; }

        /// <summary>
        /// 所有用户的.addin文件目录
        /// </summary>
        public string AllUsersAddInFolder { get; set; }

        /// <summary>
        /// 当前用户的.addin文件目录
        /// </summary>
        public string CurrentUserAddInFolder { get; set; }

        /// <summary>
        /// 排序序号(小者在前)
        /// </summary>
        public int DataOrder { get; set; }
    }
}
