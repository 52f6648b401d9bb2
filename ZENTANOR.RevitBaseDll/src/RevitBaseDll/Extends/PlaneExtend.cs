/*
 * Gives point projection, signed distance, on-plane test and intersections for Revit Plane
 * objects. Distance is the core helper: Project and IsInside build on it, and the line
 * intersection uses both Project and Distance. The plane-plane intersection solves the two plane
 * equations for a point and uses the cross product of the normals as the line direction.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using Autodesk.Revit.DB;
    using System;
    using ZENTANOR.DotNetDll;

    /// <summary>
    /// 平面扩展类
    /// </summary>
    public static class PlaneExtend
    {
        /// <summary>
        /// 返回指定点在指定面上的投影点
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static XYZ Project(this Plane plane, XYZ point)
        {
            // Moves the point back along the normal by its signed distance; with a plane through
            // the origin and normal (0,0,1), point (1,2,5) projects to (1,2,0).
            return (point - (plane.Normal * plane.Distance(point)));
        }

        /// <summary>
        /// 返回指定点到指定平面的距离(正负属性作用区分其与平面的左右)
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double Distance(this Plane plane, XYZ point)
        {
            double originDot = plane.Normal.DotProduct(plane.Origin);
            // Signed distance n·p − n·origin: positive on the side the normal points to, e.g. 5
            // for (1,2,5) above the XY plane.
            return (plane.Normal.DotProduct(point) - originDot);
        }

        /// <summary>
        /// 判断点是否在平面的上面
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static bool IsInside(this Plane plane, XYZ point)
        {
            double d = plane.Distance(point);
            // True when the point lies on the plane within IsEqual tolerance, not when it is on
            // one side.
            return d.IsEqual(0.0);
        }

        /// <summary>
        /// 平面与线相交的点
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        public static XYZ Intersect(this Plane plane, Line line)
        {
            double angle = line.Direction.AngleTo(plane.Normal);
            // A line direction perpendicular to the normal is parallel to the plane, so there is
            // no single intersection point.
            if (angle.IsEqual(Math.PI / 2.0)) return null;
            if (angle > (Math.PI / 2.0))
            {
                angle = Math.PI - angle;
            }
            // Rotating XVec by this angle about the normal gives the in-plane direction in which
            // the hit point lies from the projected start point.
            double yangle = plane.XVec.AngleOnPlaneTo(line.Direction, plane.Normal);
            Transform trf = PubMethodR.CreateRotation(plane.Origin, plane.Normal, yangle);
            
            XYZ xvec = trf.OfVector(plane.XVec);

            XYZ start = (line).IsBound ? CurveExtend.StartPoint(line) : line.Origin;
            XYZ proP = plane.Project(start);

            // Starting from the projected start point, it moves along xvec by the distance times
            // the tangent of the acute angle, with the sign set by the direction's side of the
            // plane.
            return proP - plane.Distance(start) * Math.Sign(line.Direction.DotProduct(plane.Normal)) * Math.Tan(angle)*xvec;
        }

        /// <summary>
        /// 计算两个平面的交线
        /// </summary>
        /// <param name="plane1"></param>
        /// <param name="plane2"></param>
        /// <returns></returns>
        public static Line Intersect(this Plane plane1, Plane plane2)
        {
            XYZ n1 = plane1.Normal;
            XYZ n2 = plane2.Normal;
            double d1 = n1.DotProduct(plane1.Origin);
            double d2 = n2.DotProduct(plane2.Origin);
            double n1n1 = n1.DotProduct(n1);
            double n2n2 = n2.DotProduct(n2);
            double n1n2 = n1.DotProduct(n2);
            // These solve n1·p = d1 and n2·p = d2 for a point p = k1·n1 + k2·n2 that lies on both
            // planes.
            double k1 = (d1 * n2n2 - d2 * n1n2) / (n1n1 * n2n2 - n1n2 * n1n2);
            double k2 = (d2 * n1n1 - d1 * n1n2) / (n2n2 * n1n1 - n1n2 * n1n2);
            XYZ passPoint = k1 * n1 + k2 * n2;

            // The line runs through that shared point along n1 × n2, which is perpendicular to
            // both normals.
            return XYZExtend.PointToLine(passPoint, n1.CrossProduct(n2));
        }
    }
}
