namespace ZENTANOR.DotNetDll.RUtility
{
    /// <summary>
    /// Revit产品的年份版本
    /// </summary>
    public enum RevitVersion
    {
        Unknown,
        Revit2008,
        Revit2009,
        Revit2010,
        Revit2011,
        Revit2012,
        Revit2013,
        Revit2014,
        Revit2015,
        /// <summary>
        /// Other names under which callers name the same versions.
        /// </summary>
        None = Unknown,
        Rv2013 = Revit2013,
        Rv2014 = Revit2014,
        Rv2015 = Revit2015
    }
}
