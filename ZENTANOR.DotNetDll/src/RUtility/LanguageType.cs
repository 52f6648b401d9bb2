namespace ZENTANOR.DotNetDll.RUtility
{
    /// <summary>
    /// Revit产品的语言
    /// </summary>
    public enum LanguageType
    {
        Unknown,
        Chinese_Simplified,
        Chinese_Traditional,
        Czech,
        English_USA,
        French,
        German,
        Hungarian,
        Italian,
        Japanese,
        Korean,
        Polish,
        Brazilian_Portuguese,
        Russian,
        Spanish
    }
}
