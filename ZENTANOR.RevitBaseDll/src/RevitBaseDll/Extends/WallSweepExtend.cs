using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 墙上的散水（墙饰条）
    /// </summary>
    public static class WallSweepExtend
    {
        /// <summary>
        /// 墙上散水或台阶的高度（毫米，取其轮廓族的参数 H；墙上没有时为 0），wallHeight 为墙高（毫米）
        /// </summary>
        public static double GetWallSweepOrSteps(this Document doc, Wall wall, out double wallHeight)
        {
            wallHeight = wall.GetParameterDouble(BuiltInParameter.WALL_USER_HEIGHT_PARAM).ConvertFromAPI();
            WallSweep sweep = doc.FilterElements<WallSweep>().FirstOrDefault(p => p.GetHostIds().Contains(wall.Id));
            if (sweep == null)
            {
                return 0;
            }
            ElementType sweepType = sweep.GetElementType();
            FamilySymbol profile = sweepType == null ? null : doc.GetElement(sweepType.GetParameterElementId(BuiltInParameter.SYMBOL_ID_PARAM)) as FamilySymbol;
            return profile == null ? 0 : profile.GetParameterDouble("H").ConvertFromAPI();
        }
    }
}
