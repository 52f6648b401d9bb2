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

        /// <summary> 包围盒在底面（Min 的 Z）上的矩形四边，首尾相连 </summary>
        public static System.Collections.Generic.List<Line> GetPlaneLines(this BoundingBoxXYZ box)
        {
            double z = box.Min.Z;
            XYZ p1 = new XYZ(box.Min.X, box.Min.Y, z), p2 = new XYZ(box.Max.X, box.Min.Y, z);
            XYZ p3 = new XYZ(box.Max.X, box.Max.Y, z), p4 = new XYZ(box.Min.X, box.Max.Y, z);
            return new System.Collections.Generic.List<Line> { Line.CreateBound(p1, p2), Line.CreateBound(p2, p3), Line.CreateBound(p3, p4), Line.CreateBound(p4, p1) };
        }
    }
}
