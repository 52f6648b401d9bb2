using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 选框扩展：在平面（XY）上判断点与曲线
    /// </summary>
    public static class PickedBoxExtend
    {
        private const double Tolerance = 1e-9;

        /// <summary> 选框在平面上没有面积 </summary>
        public static bool IsEmpty(this PickedBox pickedBox)
        {
            return Math.Abs(pickedBox.Max.X - pickedBox.Min.X) < Tolerance || Math.Abs(pickedBox.Max.Y - pickedBox.Min.Y) < Tolerance;
        }

        /// <summary> 点在平面上位于选框内（含边界） </summary>
        public static bool Contains(this PickedBox pickedBox, XYZ point)
        {
            return point.X >= Math.Min(pickedBox.Min.X, pickedBox.Max.X) - Tolerance && point.X <= Math.Max(pickedBox.Min.X, pickedBox.Max.X) + Tolerance
                && point.Y >= Math.Min(pickedBox.Min.Y, pickedBox.Max.Y) - Tolerance && point.Y <= Math.Max(pickedBox.Min.Y, pickedBox.Max.Y) + Tolerance;
        }

        /// <summary> 曲线在平面上与选框相交或位于其内 </summary>
        public static bool IsIntersectCurve(this PickedBox pickedBox, Curve curve)
        {
            IList<XYZ> points = curve.Tessellate();
            double x0 = Math.Min(pickedBox.Min.X, pickedBox.Max.X), x1 = Math.Max(pickedBox.Min.X, pickedBox.Max.X);
            double y0 = Math.Min(pickedBox.Min.Y, pickedBox.Max.Y), y1 = Math.Max(pickedBox.Min.Y, pickedBox.Max.Y);
            XYZ[] corners = { new XYZ(x0, y0, 0), new XYZ(x1, y0, 0), new XYZ(x1, y1, 0), new XYZ(x0, y1, 0) };
            for (int i = 0; i < points.Count; i++)
            {
                if (pickedBox.Contains(points[i]))
                {
                    return true;
                }
                if (i == 0)
                {
                    continue;
                }
                for (int k = 0; k < 4; k++)
                {
                    if (SegmentsCross(points[i - 1], points[i], corners[k], corners[(k + 1) % 4]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool SegmentsCross(XYZ a, XYZ b, XYZ c, XYZ d)
        {
            double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            return d1 * d2 <= 0 && d3 * d4 <= 0 && !(d1 == 0 && d2 == 0);
        }

        private static double Cross(XYZ o, XYZ p, XYZ q)
        {
            return (p.X - o.X) * (q.Y - o.Y) - (p.Y - o.Y) * (q.X - o.X);
        }
    }
}
