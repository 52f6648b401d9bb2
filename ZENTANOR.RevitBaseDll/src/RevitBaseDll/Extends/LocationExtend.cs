/*
 * Reads point or curve data from Revit Location objects, and shifts curve locations sideways by a
 * distance. The point getters return null and a zero rotation when the location is not a
 * LocationPoint. The curve getters return null when it is not a LocationCurve.
 */
using System;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class LocationExtend
    {
        public static XYZ GetPoint(this Location loc, out double dRotate)
        {
            // dRotate is set to 0 first, so it has a defined value on the null path.
            dRotate = 0;
            if (!(loc is LocationPoint))
                return null;
            LocationPoint location = loc as LocationPoint;
            dRotate = location.Rotation;
            return location.Point;
        }
        public static XYZ GetPoint(this Location loc)
        {
            double dRotate = 0;
            return GetPoint(loc, out dRotate);
        }
        /// <summary>
        /// Yields 0 for curve-based or other non-point locations, which cannot be told apart from
        /// an unrotated point.
        /// </summary>
        public static double GetRotation(this Location loc)
        {
            double dRotate = 0;
            GetPoint(loc, out dRotate);
            return dRotate;
        }
        public static Curve GetCurve(this Location loc)
        {
            if (!(loc is LocationCurve))
                return null;
            LocationCurve location = loc as LocationCurve;
            return location.Curve;
        }
        public static Line GetLine(this Location loc)
        {
            return CurveExtend.GetLine(GetCurve(loc));
        }

        /// <summary>
        /// 偏移
        /// </summary>
        /// <param name="location">定位线</param>
        /// <param name="length">长度</param>
        /// <param name="isOuter">向外偏还是向内偏</param>
        /// <returns></returns>
        public static bool MoveLength(this LocationCurve location, double length, bool isOuter)
        {
            Curve curve = location.Curve;
            XYZ moveVec = null;
            // For a line, the direction is turned a quarter turn (−π/2 when isOuter, +π/2
            // otherwise) to get a perpendicular, which is then scaled by length and passed to
            // Move.
            if (curve is Line)
            {
                Line line = curve as Line;
                moveVec = line.Direction;
                moveVec = XYZExtend.VectorRotate(moveVec, isOuter ? -Math.PI / 2 : Math.PI / 2, CurveExtend.StartPoint(line)) * length;
                return location.Move(moveVec);
            }
            else if (curve is Arc)
            {
                Arc arc = curve as Arc;
                XYZ center = arc.Center;
                XYZ mid = CurveExtend.MiddlePoint(arc);
                Line line = PubMethodR.CreateBound(mid, center);
                moveVec = line.Direction;
                if (isOuter)
                {
                    moveVec = XYZExtend.VectorRotate(moveVec, isOuter ? -Math.PI : Math.PI, CurveExtend.StartPoint(line)) * length;
                }
                else
                {
                    moveVec = moveVec * length;
                }
                return location.Move(moveVec);
            }
            // Any other curve type, such as an ellipse or spline, is left where it is and the
            // method reports false.
            return false;
        }
    }
}
