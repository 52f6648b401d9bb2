using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 族的主体类型
    /// </summary>
    public static class FamilyHostExtend
    {
        /// <summary>
        /// 族的主体类型，取自族的主体行为参数（墙 1，屋顶 4）；没有该参数时为 0
        /// </summary>
        public static FamilyHostType GetHostType(this Family family)
        {
            Parameter parameter = family.get_Parameter(BuiltInParameter.FAMILY_HOSTING_BEHAVIOR);
            return parameter == null ? 0 : (FamilyHostType)parameter.AsInteger();
        }
    }
}
