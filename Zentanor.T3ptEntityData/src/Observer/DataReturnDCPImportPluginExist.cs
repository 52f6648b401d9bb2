/*
 * Holds a product name and a plugin tool name for an import check, with a flag for whether the
 * plugin exists. Init, which the constructor runs, clears the names to empty and the flag to
 * false.
 */
namespace Zentanor.T3ptEntityData.Observer
{
    public class DataReturnDCPImportPluginExist
    {
        public DataReturnDCPImportPluginExist()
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
        /// 导出工具插件名
        /// </summary>
        public string mPluginToolName { get; set; }

        /// <summary>
        /// 存在插件否
        /// </summary>
        public bool oSuccess { get; set; }
    };
}
