/*
 * Carries an export run's plugin tool name, three path strings, an extra data object and a success
 * flag. Init, which the constructor runs, resets all of them.
 */
namespace Zentanor.T3ptEntityData.Observer
{
    public  class DataReturnDCPExportDo
    {
        public DataReturnDCPExportDo()
        {
            Init();
        }

        public void Init()
        {
            mPluginToolName = "";
            mStrPath1 = "";
            mStrPath2 = "";
            mStrPath3 = "";
            // Assigning 0 to the object property boxes an int, so after Init mXData is a boxed
            // zero and not null. A test for null will therefore see a value.
            mXData = 0;
            oSuccess = false;
            
        }

        /// <summary>
        /// 导出插件工具名
        /// </summary>
        public string mPluginToolName { get; set; }
        /// <summary>
        /// 导出路径
        /// </summary>
        public string mStrPath1 { get; set; }
        /// <summary>
        /// 导出路径
        /// </summary>
        public string mStrPath2 { get; set; }
        /// <summary>
        /// 导出路径
        /// </summary>
        public string mStrPath3 { get; set; }
        /// <summary>
        /// XData扩展参数
        /// </summary>
        public object mXData { get; set; }
        /// <summary>
        /// 导出插件成功或失败
        /// </summary>
        public bool oSuccess { get; set; }
    };
}
