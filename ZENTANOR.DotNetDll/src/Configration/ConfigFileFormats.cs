namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// 配置文件格式
    /// </summary>
    public enum ConfigFileFormats
    { 
        /// <summary>
        /// Xml is 0, the default, so an unset format field means Xml.
        /// </summary>
        Xml, Binary
    }
}
