/*
 * Holds a product name and an export plugin tool name, with a flag for the outcome. Init, which
 * the constructor runs, sets both names to empty strings and the flag to false.
 */
namespace Zentanor.T3ptEntityData.Observer
{
    public  class DataReturnDCPExportPluginExist
    {
        public DataReturnDCPExportPluginExist()
        {
            Init();
        }

        public void Init()
        {
            mProudctName = "";
            mPluginToolName = "";
            oSuccess = false;
        }

        /// <summary>
        /// 程序名字
        /// </summary>
        public string mProudctName { get; set; }
        /// <summary>
        /// 导出插件工具名
        /// </summary>
        public string mPluginToolName { get; set; }
        /// <summary>
        /// 操作成功否
        /// </summary>
        public bool oSuccess { get; set; }
    };
}
