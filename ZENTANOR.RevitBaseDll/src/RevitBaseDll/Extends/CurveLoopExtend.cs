/*
 * Extension methods that turn a Revit CurveArray or CurveLoop into a list of 2D vertices and pass
 * it to Geometry2d for orientation, simplicity, convexity, area and centroid tests. Each query
 * calls Get2dPoints, which collects the distinct curve endpoints in traversal order. It then puts
 * them in counter-clockwise order through Get2dConterClockWisePoints before calling the Geometry2d
 * routine. The vertex count handed to Geometry2d is the curve count from GetCount, not the
 * point-array length, so the two are expected to agree for a closed loop whose curves meet end to
 * start. The CurveArray and CurveLoop regions mirror each other step for step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.DotNetDll.Geometry;
using static ZENTANOR.DotNetDll.Geometry.Geometry2d;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class CurveLoopExtend
    {
        #region CurveArray
        /// <summary>
        /// 获取2d点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static PointD[] Get2dPoints(this CurveArray curveLoop)
        {
            // Endpoints are flattened with ToGeometry2d and kept in first-seen order;
            // List.Contains relies on PointD equality, so a corner shared by two curves is stored
            // once. For a closed rectangle of lines A→B, B→C, C→D, D→A the result is A, B, C, D,
            // four points for four curves.
            List<PointD> m_points = new List<PointD>();
            foreach (Curve iCurve in curveLoop)
            {
                PointD startPoint2d = iCurve.StartPoint().ToGeometry2d();
                PointD endPoint2d = iCurve.EndPoint().ToGeometry2d();
                // Start is tested before end, so when both are new the curve's start is added
                // first and the list follows the loop's direction.
                if (!m_points.Contains(startPoint2d))
                {
                    m_points.Add(startPoint2d);
                }
                if (!m_points.Contains(endPoint2d))
                {
                    m_points.Add(endPoint2d);
                }
            }
            return m_points.ToArray();
        }
        /// <summary>
        /// 获取顺时针2d点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static PointD[] Get2dClockWisePoints(this CurveArray curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dPoints();
            // Geometry2d.IsConterClock decides the winding; a counter-clockwise list is copied
            // into a new array and reversed, any other result is returned as produced by
            // Get2dPoints.
            if (Geometry2d.IsConterClock(curveLoop.GetCount(), points2d))
            {
                List<PointD> points = new List<PointD>(points2d);
                points.Reverse();
                return points.ToArray();
            }
            return points2d;
        }
        /// <summary>
        /// 获取2d逆时针点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static PointD[] Get2dConterClockWisePoints(this CurveArray curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dPoints();
            // The counter-clockwise case returns the array as is; anything else is reversed, so
            // the Geometry2d queries below always see the same winding.
            if (Geometry2d.IsConterClock(curveLoop.GetCount(), points2d))
            {
                return points2d;
            }
            else
            {
                List<PointD> points = new List<PointD>(points2d);
                points.Reverse();
                return points.ToArray();
            }
        }
        /// <summary>
        /// 判断是否是简单多边形
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool IsSimplePolygon(this CurveArray curveLoop)
        {
            // Simplicity is tested on the counter-clockwise vertices, with the curve count as the
            // number of vertices.
            PointD[] points2d = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            return Geometry2d.IsSimple(count, points2d);
        }
        /// <summary>
        /// 判断是否是凸多边形
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool IsConvexPolygon(this CurveArray curveLoop)
        {
            // Convexity is judged on the same counter-clockwise vertex list and curve count.
            PointD[] points2d = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            return Geometry2d.IsConvex(count, points2d);
        }
        /// <summary>
        /// 获取多边形面积
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static double GetPolygonArea(this CurveArray curveLoop)
        {
            // Arcs contribute only their endpoints, so the area is that of the straight-sided
            // polygon through the vertices.
            PointD[] points2d = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            return Geometry2d.AreaOfPolygon(count, points2d);
        }
        /// <summary>
        /// 获取多边形的形心
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static XYZ GetCenter(this CurveArray curveLoop)
        {
            PointD[] clockArray = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            // The 2D centroid is lifted back to 3D at the Z of the first curve's start point, so a
            // loop that is not horizontal still gets that single height.
            double z = curveLoop[0].StartPoint().Z;
            PointD pp = null;
            // CoreExist reports through its return value whether a centroid exists and writes it
            // into pp; on false the method returns null, so callers must handle a null XYZ.
            if (Geometry2d.CoreExist(count, clockArray, ref pp))
            {
                return new XYZ(pp.X, pp.Y, z);
            }
            return null;
        }
        #endregion
        #region CurveLoop
        /// <summary>
        /// 获取2d点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static PointD[] Get2dPoints(this CurveLoop curveLoop)
        {
            // Same endpoint collection as the CurveArray overload, over the curves in the order
            // the CurveLoop enumerates them.
            List<PointD> m_points = new List<PointD>();
            foreach(var iCurve in curveLoop)
            {
                PointD startPoint2d=iCurve.StartPoint().ToGeometry2d();
                PointD endPoint2d = iCurve.EndPoint().ToGeometry2d();
                if (!m_points.Contains(startPoint2d))
                {
                    m_points.Add(startPoint2d);
                }
                if (!m_points.Contains(endPoint2d))
                {
                    m_points.Add(endPoint2d);
                }
            }
            return m_points.ToArray();
        }
        /// <summary>
        /// 获取顺时针2d点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static PointD[] Get2dClockWisePoints(this CurveLoop curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dPoints();
            // Same winding test and reversal as the CurveArray overload.
            if (Geometry2d.IsConterClock(curveLoop.GetCount(), points2d))
            {
                List<PointD> points = new List<PointD>(points2d);
                points.Reverse();
                return points.ToArray();
            }
            return points2d;
        }
        /// <summary>
        /// 获取2d逆时针点集
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static PointD[] Get2dConterClockWisePoints(this CurveLoop curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dPoints();
            // Counter-clockwise input is returned unchanged, otherwise reversed, as in the
            // CurveArray overload.
            if (Geometry2d.IsConterClock(curveLoop.GetCount(), points2d))
            {
                return points2d;
            }
            else
            {
                List<PointD> points = new List<PointD>(points2d);
                points.Reverse();
                return points.ToArray();
            }
        }
        /// <summary>
        /// 判断是否是简单多边形
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool IsSimplePolygon(this CurveLoop curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            return Geometry2d.IsSimple(count, points2d);
        }
        /// <summary>
        /// 判断是否是凸多边形
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool IsConvexPolygon(this CurveLoop curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            return Geometry2d.IsConvex(count, points2d);
        }
        /// <summary>
        /// 获取多边形面积
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static double GetPolygonArea(this CurveLoop curveLoop)
        {
            PointD[] points2d = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            return Geometry2d.AreaOfPolygon(count, points2d);
        }
        /// <summary>
        /// 获取多边形的形心
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static XYZ GetCenter(this CurveLoop curveLoop)
        {
            PointD[] clockArray = curveLoop.Get2dConterClockWisePoints();
            int count = curveLoop.GetCount();

            // LINQ First throws InvalidOperationException on an empty loop before any centroid
            // work starts.
            double z = curveLoop.First().StartPoint().Z;
            PointD pp = null;
            if (Geometry2d.CoreExist(count, clockArray, ref pp))
            {
                return new XYZ(pp.X, pp.Y, z);
            }
            return null;
        }
        /// <summary>
        /// Forwards to Revit's CurveLoop.HasPlane, which tells whether the loop's curves lie in one
        /// plane.
        /// </summary>
        public static bool HasPlaneEx(this CurveLoop curveLoop)
        {
            return curveLoop.HasPlane();

        }
        #endregion
    }
}
