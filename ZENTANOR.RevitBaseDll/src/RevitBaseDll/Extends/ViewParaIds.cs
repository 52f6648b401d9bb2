using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 视图的内置参数标识
    /// </summary>
    public static class ViewParaIds
    {
        /// <summary>
        /// 视图专业
        /// </summary>
        public const int Discipline = (int)BuiltInParameter.VIEW_DISCIPLINE;
    }
}
