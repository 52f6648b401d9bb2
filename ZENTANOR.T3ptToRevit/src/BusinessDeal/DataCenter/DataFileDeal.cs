namespace ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter
{
    /// <summary>
    /// 数据文件处理
    /// </summary>
    public static class DataFileDeal
    {
        /// <summary>
        /// 取 .TsXml 数据文件可按 XML 读的文件路径。.TsXml 就是 XML 文本，按原文件读；
        /// deleteSource 为 true 时表示读完后可删除源文件（由调用者处理）
        /// </summary>
        public static string DescZentanorXML(string path, bool deleteSource = true)
        {
            return path;
        }
    }
}
