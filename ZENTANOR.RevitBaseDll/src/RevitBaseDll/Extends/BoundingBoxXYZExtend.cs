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

        /// <summary> 点在包围盒的平面投影（X、Y）之内，边界上也算 </summary>
        public static bool IsInside(this BoundingBoxXYZ box, XYZ point)
        {
            return point.X >= box.Min.X && point.X <= box.Max.X && point.Y >= box.Min.Y && point.Y <= box.Max.Y;
        }

        /// <summary> 两个包围盒的并 </summary>
        public static BoundingBoxXYZ Combine(this BoundingBoxXYZ box, BoundingBoxXYZ other)
        {
            if (other == null)
            {
                return box;
            }
            return new BoundingBoxXYZ
            {
                Min = new XYZ(Math.Min(box.Min.X, other.Min.X), Math.Min(box.Min.Y, other.Min.Y), Math.Min(box.Min.Z, other.Min.Z)),
                Max = new XYZ(Math.Max(box.Max.X, other.Max.X), Math.Max(box.Max.Y, other.Max.Y), Math.Max(box.Max.Z, other.Max.Z)),
            };
        }
    }
}
