using Autodesk.Revit.DB;

namespace ZENTANOR.FormworkBuild
{
    /// <summary>
    /// 族类别，取值同 BuiltInCategory
    /// </summary>
    public enum RevitCategory
    {
        GenericModel = (int)BuiltInCategory.OST_GenericModel,
    }
}
