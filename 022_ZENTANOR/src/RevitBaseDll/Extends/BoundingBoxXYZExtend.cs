using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 包围盒扩展
    /// </summary>
    public static class BoundingBoxXYZExtend
    {
        /// <summary> X 方向长度 </summary>
        public static double LengthX(this BoundingBoxXYZ box)
        {
            return Math.Abs(box.Max.X - box.Min.X);
        }

        /// <summary> Y 方向长度 </summary>
        public static double LengthY(this BoundingBoxXYZ box)
        {
            return Math.Abs(box.Max.Y - box.Min.Y);
        }
    }
}
