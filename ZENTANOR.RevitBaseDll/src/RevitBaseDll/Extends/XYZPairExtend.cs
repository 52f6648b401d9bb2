/*
 * Treats an XYZPair as a chord and a bulge value as the arc's shape, and turns them into radius,
 * center, angle range, a point on the arc or a Revit curve. Bulge follows the quarter-angle
 * tangent convention that GetArcBulge produces: 0 means a straight segment and the sign picks the
 * side of the chord the center falls on. GetArcRadius feeds GetArcCenterPt, both feed GetArcInfo
 * and GetArcMiddlePt, and NewCurve passes GetArcMiddlePt as the third point when it asks
 * PubMethodR for an arc. Angles are measured about the Z axis.
 */
using System;

using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class XYZPairExtend
    {
        /// <summary>
        /// 获取弧度信息
        /// </summary>
        /// <param name="seXYZ"></param>
        /// <param name="dBulge"></param>
        /// <param name="ptCenter"></param>
        /// <param name="dRadius"></param>
        /// <param name="dStartAngle"></param>
        /// <param name="dEndAngle"></param>
        public static void GetArcInfo(this XYZPair seXYZ, double dBulge, out XYZ ptCenter, out double dRadius, out double dStartAngle, out double dEndAngle)
        {
            XYZ ptStart = seXYZ.Start;
            XYZ ptEnd = seXYZ.End;
            dRadius = seXYZ.GetArcRadius(dBulge);
            ptCenter = seXYZ.GetArcCenterPt(dBulge);

            //获取与起点的夹角
            //获取起点与弧心的向量
            XYZ vecStart = ptStart - ptCenter;
            // For a negative bulge the start and end vectors are swapped, so the returned pair
            // reads as a counterclockwise sweep from start angle to end angle about Z.
            if (dBulge < 0)
            {
                vecStart = ptEnd - ptCenter;
            }
            dStartAngle = XYZ.BasisX.AngleOnPlaneTo(vecStart, XYZ.BasisZ);
            XYZ vecEnd = ptEnd - ptCenter;
            if (dBulge < 0)
            {
                vecEnd = ptStart - ptCenter;
            }
            dEndAngle = XYZ.BasisX.AngleOnPlaneTo(vecEnd, XYZ.BasisZ);
            //修正角度的正负符号
            if (dStartAngle > dEndAngle)
            {
                dEndAngle = dEndAngle + Math.PI * 2;
            }
        }

        /// <summary>
        /// 获取弧半径
        /// </summary>
        /// <param name="dBulge"></param>
        /// <returns></returns>
        public static double GetArcRadius(this XYZPair seXYZ, double dBulge)
        {
            XYZ ptStart = seXYZ.Start;
            XYZ ptEnd = seXYZ.End;
            // With half-chord L and sagitta h = |bulge|·L, the radius is (L² + h²)/(2h); e.g.
            // chord (0,0)-(2,0) with bulge 1 gives L 1, h 1, radius 1, a semicircle. A bulge of 0
            // divides by zero here, and NewCurve takes its straight-line path for 0 before
            // reaching this.
            double dLength = ptStart.FindDistance2(ptEnd) / 2;
            double dTan = Math.Abs(dBulge) * dLength;
            return (dLength * dLength + dTan * dTan) / (dTan * 2);
        }

        /// <summary>
        /// 获取弧心
        /// </summary>
        /// <param name="dBulge"></param>
        /// <returns></returns>
        public static XYZ GetArcCenterPt(this XYZPair seXYZ, double dBulge)
        {
            XYZ ptStart = seXYZ.Start;
            XYZ ptEnd = seXYZ.End;
            double dRadius = seXYZ.GetArcRadius(dBulge);
            
            //弧心(弓形底边中点到弧心 + 弓形高)
            double dLength = ptStart.FindDistance2(ptEnd) / 2;
            XYZ vecBase = (ptEnd - ptStart) / 2;
            XYZ ptRadius = ptStart + vecBase;
            vecBase = vecBase.Normalize();
            // The rotation sign follows the bulge sign, so opposite bulges put the center on
            // opposite sides of the chord.
            if (dBulge > 0)
            {
                vecBase = vecBase.VectorRotate(Math.PI / 2, ptRadius);
            }
            else
            {
                vecBase = vecBase.VectorRotate(-Math.PI / 2, ptRadius);
            }

            // The center lies on the chord's perpendicular through its midpoint, r − h away;
            // half-chord 1 with bulge 0.5 gives h 0.5, r 1.25 and offset 0.75, bulge 1 gives
            // offset 0 (center at the midpoint), and bulge 2 gives h 2, r 1.25 and offset −0.75,
            // crossing to the other side for a major arc.
            ptRadius = ptRadius + vecBase * (dRadius - dLength * Math.Abs(dBulge));
           
            return ptRadius;
        }

        /// <summary>
        /// 获取弧中点
        /// </summary>
        /// <param name="dBulge"></param>
        /// <returns></returns>
        public static XYZ GetArcMiddlePt(this XYZPair seXYZ, double dBulge)
        {
            double dRadius = seXYZ.GetArcRadius(dBulge);
            XYZ ptCenter = seXYZ.GetArcCenterPt(dBulge);
            XYZ ptStart = seXYZ.Start;
            XYZ vec = ptStart - ptCenter;
            // The start radius vector is rotated about the center by atan(4·bulge)/2, then
            // normalized and scaled back to the radius to give the returned point.
            double ang = Math.Atan(dBulge * 4) / 2;
            vec = vec.VectorRotate(ang, ptCenter);
            return ptCenter + vec.Normalize() * dRadius;
        }

        /// <summary>
        /// 创建弧
        /// </summary>
        /// <param name="seXYZ"></param>
        /// <param name="dBulge"></param>
        /// <returns></returns>
        public static Curve NewCurve(this XYZPair seXYZ, double dBulge)
        {
            XYZ ptStart = seXYZ.Start;
            XYZ ptEnd = seXYZ.End;
            // End coordinates within IsEqual tolerance of the start's are snapped to the start's
            // exact value, so nearly vertical, horizontal or level segments are built exactly
            // axis-aligned.
            if (ptStart.X.IsEqual(ptEnd.X))
            {
                ptEnd = ptEnd.NewX(ptStart.X);
            }
            if (ptStart.Y.IsEqual(ptEnd.Y))
            {
                ptEnd = ptEnd.NewY(ptStart.Y);
            }
            if (ptStart.Z.IsEqual(ptEnd.Z))
            {
                ptEnd = ptEnd.NewZ(ptStart.Z);
            }

            Curve curRet = null;
            // Only a bulge of exactly 0 gives a line; a tiny nonzero bulge still takes the arc
            // path.
            if (dBulge == 0)
            {
                //直线
                curRet = PubMethodR.CreateBound(ptStart, ptEnd);
            }
            else
            {
                //弧线
                XYZPair xyzP = new XYZPair(ptStart, ptEnd);
                XYZ ptRadius = xyzP.GetArcMiddlePt(dBulge);
                curRet = PubMethodR.NewArc(ptStart, ptEnd, ptRadius);

            }
            return curRet;
        }

        /// <summary>
        /// Applies the same snapping as the bulge overload, but the arc's third point is given
        /// directly and a null point selects a straight line.
        /// </summary>
        public static Curve NewCurve(this XYZPair seXYZ, XYZ middlePoint)
        {
            XYZ ptStart = seXYZ.Start;
            XYZ ptEnd = seXYZ.End;
            if (ptStart.X.IsEqual(ptEnd.X))
            {
                ptEnd = ptEnd.NewX(ptStart.X);
            }
            if (ptStart.Y.IsEqual(ptEnd.Y))
            {
                ptEnd = ptEnd.NewY(ptStart.Y);
            }
            if (ptStart.Z.IsEqual(ptEnd.Z))
            {
                ptEnd = ptEnd.NewZ(ptStart.Z);
            }

            Curve curRet = null;
            if (middlePoint == null)
            {
                //直线
                curRet = PubMethodR.CreateBound(ptStart, ptEnd);
            }
            else
            {
                //弧线
                curRet = PubMethodR.NewArc(ptStart, ptEnd, middlePoint);

            }
            return curRet;
        }

        /// <summary>
        /// 弧与原点形成扇形，求扇形的弦高
        /// </summary>
        /// <param name="seXYZ"></param>
        /// <param name="ptC"></param>
        /// <returns></returns>
        public static double GetArcBulge(this XYZPair seXYZ, XYZ ptC)
        {
            XYZ ptStart = seXYZ.Start;
            XYZ ptEnd = seXYZ.End;
            // Coincident end points return bulge 0 before any angle is measured.
            if (ptEnd.Equals(ptStart))
            {
                return 0;
            }
            XYZ vec1 = ptStart - ptC;
            XYZ vec2 = ptEnd - ptC;
            // The sweep from start to end about Z is folded into (−π, π] so the shorter way round
            // is used, then bulge is tan(sweep/4); with the center at the origin, start (1,0,0)
            // and end (0,1,0) give π/2 and bulge ≈ 0.414, while the reverse order gives 3π/2,
            // folded to −π/2, and bulge ≈ −0.414.
            double dRad = vec1.AngleOnPlaneTo(vec2, XYZ.BasisZ);
            if (dRad < -Math.PI)
            {
                dRad += Math.PI * 2;
            }
            else if (dRad > Math.PI)
            {
                dRad -= Math.PI * 2;
            }
            return Math.Tan(dRad / 4);
        }
    }
}
