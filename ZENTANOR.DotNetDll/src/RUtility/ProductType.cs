namespace ZENTANOR.DotNetDll.RUtility
{
    /// <summary>
    /// Revit产品类型
    /// </summary>
    public enum ProductType
    {
        Unknown,
        Revit,
        Architecture,
        Structure,
        MEP
    }
}
