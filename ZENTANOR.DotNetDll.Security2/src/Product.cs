namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 产品（MenuConfig.LoadMenus 按加载项ID对应的产品名）
    /// </summary>
    public enum Product
    {
        /// <summary>
        /// ZentanorBim，加载项ID EABBE53F-04A0-4D10-905F-FE4DB67E1F3C
        /// </summary>
        TSBIM,
    }
}
