/*
 * Extension methods for Revit Line geometry: shifting or flattening in Z, offsetting, rotating,
 * reversing, projecting onto a coordinate plane, comparing, merging overlapping parallel lines,
 * testing against a polygon given as a curve list, and building model curves or planes from a
 * line. Most methods read the ends through CurveExtend.StartPoint and EndPoint and build a new
 * line through PubMethodR.CreateBound or CreateUnbound instead of changing the argument; Plane
 * works on clones for the same reason. Several methods return null rather than a zero-length line
 * when both ends coincide, and IsEqual2 relies on this. NewModelCurve writes to the document held
 * by ExternalDataWrapper.Current.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    // 直线相关
    public static class LineExtend
    {
        /// <summary>
        /// 在直线上增加一个Z轴位移量
        /// </summary>
        /// <param name="line"></param>
        /// <param name="dZ"></param>
        /// <returns></returns>
        public static Line AddZ(this Line line, double dZ)
        {
            // Both ends move by the same dZ, so the direction and length stay the same. For
            // example, (0,0,1)-(5,0,1) with dZ 2 becomes (0,0,3)-(5,0,3).
            var pt1 = CurveExtend.StartPoint(line).AddZ(dZ);
            var pt2 = CurveExtend.EndPoint(line).AddZ(dZ);
            return PubMethodR.CreateBound(pt1, pt2);
        }

        public static Line NewZ(this Line line)
        {
            // Flattens the line to Z = 0.
            return NewZ(line, 0);
        }

        public static Line NewZ(this Line line, double dZ)
        {
            var pt1 = CurveExtend.StartPoint(line).NewZ(dZ);
            var pt2 = CurveExtend.EndPoint(line).NewZ(dZ);
            // A vertical line collapses to one point when flattened, and no bound line can join
            // two equal points, so null is returned instead.
            return pt1.IsEqual(pt2) ? null : PubMethodR.CreateBound(pt1, pt2);
        }

        public static Line RotateByStart(this Line line, double angle)
        {
            // The rotation axis is parallel to Z and passes through the start point. The start
            // stays fixed and the line turns in plan by angle radians.
            var transform = PubMethodR.CreateRotation(CurveExtend.StartPoint(line), XYZ.BasisZ, angle);
            return (Line)VersionAdapter.GetTransformedEx(line, transform);
        }

        public static Line GetVUnboundLine(this Line line, XYZ pt)
        {
            var radian = Math.PI / 2;
            // Turning the direction a quarter turn gives the perpendicular direction. The result
            // is an unbound line through pt.
            var ptdir = line.Direction.VectorRotate(radian);
            return PubMethodR.CreateUnbound(pt, ptdir);
        }

        /// <summary>
        /// 线的倾斜角度(单位:Radian)
        /// </summary>
        /// <returns></returns>
        public static double GetSlopeAngleZ(this Line line)
        {
            var dAngle = 0.0;
            // For (0,0,0)-(3,0,4), dH is 4 and dL is 5, so the angle is asin(0.8) ≈ 0.927 rad. The
            // absolute value keeps the result in [0, π/2] whatever way the line runs.
            var dH = Math.Abs(CurveExtend.StartPoint(line).Z - CurveExtend.EndPoint(line).Z);
            var dL = line.Length;
            dAngle = Math.Asin(dH / dL);
            return dAngle;
        }

        /// <summary>
        /// 获取倾斜线的起始点(右上，左下)
        /// </summary>
        public static XYZ GetSlopeStartPoint(this Line line)
        {
            XYZ ptp = null;
            var dAngle = line.GetSlopeAngleZ();
            if (0.0.IsEqual(dAngle))
            {
                ptp = CurveExtend.StartPoint(line);
            }
            else
            {
                // For a sloped line the lower end is returned; a level line keeps its own start
                // point.
                ptp = CurveExtend.StartPoint(line).Z < CurveExtend.EndPoint(line).Z ? CurveExtend.StartPoint(line) : CurveExtend.EndPoint(line);
            }

            return ptp;
        }

        public static Line ExtendLengthByMiddle(this Line line, uint n)
        {
            var unitvec = line.Direction;
            var ptm = line.MiddlePoint();
            // The result is centred on the midpoint and reaches n along the unit direction each
            // way. Its length is 2n whatever the original length, so n = 3 gives 6.
            return PubMethodR.CreateBound(ptm - unitvec * n, ptm + unitvec * n);
        }

        public static Line OffsetPoint(this Line line, XYZ pt)
        {
            // The line is moved by the vector from VerticalPoint(pt) to pt, so the copy stays
            // parallel to the original.
            var ptPri = line.VerticalPoint(pt);
            var ptdir = pt - ptPri;
            return CurveExtend.GetLine(line.OffsetVector(ptdir));
        }

        public static Line Offset(this Line line, double dValue)
        {
            // The direction turned a quarter turn and scaled by dValue gives the shift. A negative
            // dValue moves the line to the other side.
            var ptdir = line.Direction.Normalize().VectorRotate(Math.PI / 2) * dValue;
            return CurveExtend.GetLine(line.OffsetVector(ptdir));
        }

        public static bool IsEqual(this Line line1, Line line2, bool useDirection = false)
        {
            // With useDirection the ends must match in the same order. Otherwise a reversed copy
            // also counts as equal.
            if (useDirection)
            {
                return CurveExtend.StartPoint(line1).IsEqual(CurveExtend.StartPoint(line2)) &&
                       CurveExtend.EndPoint(line1).IsEqual(CurveExtend.EndPoint(line2));
            }

            // && binds tighter than ||, so this reads as a same-order match or a swapped-order
            // match.
            return CurveExtend.StartPoint(line1).IsEqual(CurveExtend.StartPoint(line2)) &&
                   CurveExtend.EndPoint(line1).IsEqual(CurveExtend.EndPoint(line2)) ||
                   CurveExtend.StartPoint(line1).IsEqual(CurveExtend.EndPoint(line2)) &&
                   CurveExtend.EndPoint(line1).IsEqual(CurveExtend.StartPoint(line2));
        }

        public static bool IsEqual2(this Line line1, Line line2, bool useDirection = false)
        {
            // Compares only the plan shapes; NewZ gives null for a vertical line, and a null here
            // gives false.
            var flat1 = line1.NewZ();
            var flat2 = line2.NewZ();
            return flat1 != null && flat2 != null && flat1.IsEqual(flat2, useDirection);
        }

        public static Line Reverse(this Line line)
        {
            // An unbound line has no ends, so it is reversed by negating its direction about the
            // same origin.
            return line.IsBound ? PubMethodR.CreateBound(CurveExtend.EndPoint(line), CurveExtend.StartPoint(line)) : PubMethodR.CreateUnbound(line.Origin, -line.Direction);
        }

        public static Line GetProjection(this Line line, PlanOptions plan)
        {
            // Defaults to a bound result.
            return GetProjection(line, plan, true);
        }

        public static Line GetProjection(this Line line, PlanOptions plan, bool bound)
        {
            XYZ pStart;
            XYZ pEnd;
            // XZ flattens Y, YZ flattens X, and any other option flattens Z, through NewY, NewX or
            // NewZ on each end.
            switch (plan)
            {
                case PlanOptions.XZ:
                    pStart = CurveExtend.StartPoint(line).NewY();
                    pEnd = CurveExtend.EndPoint(line).NewY();
                    break;
                case PlanOptions.YZ:
                    pStart = CurveExtend.StartPoint(line).NewX();
                    pEnd = CurveExtend.EndPoint(line).NewX();
                    break;
                default:
                    pStart = CurveExtend.StartPoint(line).NewZ();
                    pEnd = CurveExtend.EndPoint(line).NewZ();
                    break;
            }

            // A line perpendicular to the chosen plane projects to one point, which gives null.
            if (pStart.IsEqual(pEnd))
            {
                return null;
            }

            // The unbound form uses the projected start as origin and the projected span as
            // direction.
            return bound ? PubMethodR.CreateBound(pStart, pEnd) : PubMethodR.CreateUnbound(pStart, pEnd - pStart);
        }

        public static bool IsHorizontal(this Line line)
        {
            // Only the Y of the two ends is compared, so a line that rises in Z with constant Y
            // also counts as horizontal.
            return CurveExtend.StartPoint(line).Y.IsEqual(CurveExtend.EndPoint(line).Y);
        }

        public static bool IsVertical(this Line line)
        {
            // A line that runs purely in Z passes both this test and IsHorizontal, because its X
            // and Y both stay constant.
            return CurveExtend.StartPoint(line).X.IsEqual(CurveExtend.EndPoint(line).X);
        }

        /// <summary>
        /// 线的倾斜角度
        /// </summary>
        /// <returns></returns>
        public static double GetSlopeAngle(this Line line)
        {
            // Converts GetSlopeRadian, which is the QuadrantAngle of the unit vector, through
            // ToAngle.
            return line.GetSlopeRadian().ToAngle();
        }

        /// <summary>
        /// 线的倾斜Radian
        /// </summary>
        /// <returns></returns>
        public static double GetSlopeRadian(this Line line)
        {
            var v1 = line.UnitVector();
            return v1.QuadrantAngle();
        }

        public static bool IsVertical(this Line line1, Line line2)
        {
            // This overload tests two lines for being perpendicular by their directions. The
            // one-line overload instead tests for constant X.
            return line1.Direction.IsVertical(line2.Direction);
        }

        public static bool LineInPolygon(this Line line, List<Curve> listProfile)
        {
            // The line counts as inside when both ends pass a point-in-polygon test, no profile
            // curve crosses it apart from touching contacts, and the midpoint between each pair of
            // neighbouring contact points passes as well.
            var ptStart = CurveExtend.StartPoint(line);
            var ptEnd = CurveExtend.EndPoint(line);
            // A point fails only when all three tests reject it; one test that accepts it is
            // enough.
            if (!ptStart.PointInPolygon2(listProfile) && !ptStart.PointInPoly(listProfile) && !ptStart.PointInPolygon(listProfile))
            {
                return false;
            }

            if (!ptEnd.PointInPolygon2(listProfile) && !ptEnd.PointInPoly(listProfile) && !ptEnd.PointInPolygon(listProfile))
            {
                return false;
            }

            var listPoints = new List<XYZ>();
            foreach (var curve in listProfile)
            {
                // Contact points are the line's ends that lie on a profile curve, or a curve's
                // ends that lie on the line. ExsitsInlist keeps each point only once.
                var bIsStart = curve.IsOnCurve(ptStart);
                var bIsEnd = curve.IsOnCurve(ptEnd);
                if (bIsStart || bIsEnd)
                {
                    if (bIsStart && !ptStart.ExsitsInlist(listPoints))
                    {
                        listPoints.Add(ptStart);
                    }

                    if (bIsEnd && !ptEnd.ExsitsInlist(listPoints))
                    {
                        listPoints.Add(ptEnd);
                    }
                }
                else
                {
                    var ptStartC = CurveExtend.StartPoint(curve);
                    var ptEndC = CurveExtend.EndPoint(curve);
                    bIsStart = line.IsOnCurve(ptStartC);
                    bIsEnd = line.IsOnCurve(ptEndC);
                    if (bIsStart || bIsEnd)
                    {
                        if (bIsStart && !ptStartC.ExsitsInlist(listPoints))
                        {
                            listPoints.Add(ptStartC);
                        }

                        if (bIsEnd && !ptEndC.ExsitsInlist(listPoints))
                        {
                            listPoints.Add(ptEndC);
                        }
                    }
                    else
                    {
                        // A curve that neither touches the line at an end nor is touched by it,
                        // but still intersects it, crosses the line, so the line leaves the
                        // polygon.
                        if (curve.IsIntersection(line))
                        {
                            return false;
                        }
                    }
                }
            }

            // After sorting with XYZComparer, each neighbouring pair of contact points bounds one
            // piece of the line. A midpoint outside the polygon means that piece lies outside, as
            // when the line spans a notch between two vertices it touches. Fewer than two contacts
            // skip the loop.
            listPoints.Sort(new XYZComparer());
            for (var i = 0; i < listPoints.Count - 1; i++)
            {
                var ptm = listPoints[i].MiddlePoint(listPoints[i + 1]);
                if (!ptm.PointInPolygon2(listProfile) && !ptm.PointInPoly(listProfile) && !ptm.PointInPolygon(listProfile))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool LineIntersectPolygon(this Line line, List<Curve> listProfile)
        {
            // Stops at the first profile curve that IsIntersection reports. An empty list gives
            // false.
            var bIsIntersect = false;
            foreach (var curve in listProfile)
            {
                bIsIntersect = curve.IsIntersection(line);
                if (bIsIntersect)
                {
                    break;
                }
            }

            return bIsIntersect;
        }

        //* 将一段线等分成多个中点 //
        public static List<XYZ> GetCountPoints(this Line line, int intCount)
        {
            var result = new List<XYZ>();
            // Each result point is the midpoint of two neighbouring points from GetDividePoints,
            // so k points give k - 1 midpoints.
            var pts = line.GetDividePoints(intCount);
            for (var i = 0; i < pts.Length - 1; i++)
            {
                result.Add(pts[i].MiddlePoint(pts[i + 1]));
            }

            return result;
        }

        /// <summary>
        /// 判断两个直线是否平行
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static bool IsParallel(this Line line1, Line line2, bool hasDirection = false)
        {
            if (!hasDirection)
            {
                // Without hasDirection, opposite directions also count, so a line and its Reverse
                // are parallel. With it, they are not.
                return line1.Direction.IsEqual(line2.Direction) || line1.Direction.IsEqual(-line2.Direction);
            }

            return line1.Direction.IsEqual(line2.Direction);
        }

        /// <summary>
        /// 合并两根直线
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <param name="IsUnite">true：两直线合并，false:两直线相交部分</param>
        /// <returns></returns>
        public static Line CombineLine(this Line line1, Line line2, bool IsUnite)
        {
            // Only bound parallel lines are merged; any other input gives null.
            if (!line1.IsBound || !line2.IsBound || !line1.IsParallel(line2))
            {
                return null;
            }

            // line2 is turned to line1's direction first, so start and end refer to the same side
            // on both lines.
            var line2T = line1.Direction.IsEqual(line2.Direction) ? line2 : line2.Reverse();
            XYZ startPt = null;
            // On the X axis, line1 0–10 and line2 5–15 give 0–15 as the union and 5–10 as the
            // overlap. Here line2's start 5 lies on line1, and line1's end 10 lies on line2.
            if (line1.IsOnCurve(CurveExtend.StartPoint(line2T)))
            {
                startPt = IsUnite ? CurveExtend.StartPoint(line1) : CurveExtend.StartPoint(line2T);
            }
            else if (line2T.IsOnCurve(CurveExtend.StartPoint(line1)))
            {
                startPt = IsUnite ? CurveExtend.StartPoint(line2T) : CurveExtend.StartPoint(line1);
            }

            XYZ endPt = null;
            if (line1.IsOnCurve(CurveExtend.EndPoint(line2T)))
            {
                endPt = IsUnite ? CurveExtend.EndPoint(line1) : CurveExtend.EndPoint(line2T);
            }
            else if (line2T.IsOnCurve(CurveExtend.EndPoint(line1)))
            {
                endPt = IsUnite ? CurveExtend.EndPoint(line2T) : CurveExtend.EndPoint(line1);
            }

            // Lines that neither overlap nor touch leave one point unset and give null.
            if (null == startPt || null == endPt)
            {
                return null;
            }

            return PubMethodR.CreateBound(startPt, endPt);
        }

        public static Line CombineLine(this Line line1, Line line2)
        {
            // Defaults to the union.
            return line1.CombineLine(line2, true);
        }

        public static Curve DisjiontUnite(this Line curve1, Line curve2, bool IsUnite)
        {
            IsUnite = !IsUnite;
            // Both lines must be bound and CurveExtend.IsOnCurve(curve1, curve2) must hold;
            // otherwise the result is null.
            if (null == curve2 || !curve1.IsBound || !curve2.IsBound || !CurveExtend.IsOnCurve(curve1, curve2))
            {
                return null;
            }

            // curve2 is turned to curve1's direction. If its start then lies on curve1, the result
            // is null.
            var temLine = curve1.SameDirection(curve2) ? curve2 : curve2.Reverse();
            if (CurveExtend.IsOnCurve(curve1, CurveExtend.StartPoint(temLine)))
            {
                return null;
            }

            var pCur1S = CurveExtend.StartPoint(curve1);
            var pCur1E = CurveExtend.EndPoint(curve1);
            var pCur2S = CurveExtend.StartPoint(temLine);
            var pCur2E = CurveExtend.EndPoint(temLine);
            XYZ ptStart;
            XYZ ptEnd;
            // If curve1's end is nearer to curve2's end than to curve2's start, curve1 comes first
            // along the shared direction; otherwise curve2 does. A true IsUnite at this point
            // spans from the first line's outer end to the second's. A false one spans the gap
            // between their facing ends.
            if (pCur1E.DistanceTo(pCur2S) > pCur1E.DistanceTo(pCur2E))
            {
                ptStart = IsUnite ? pCur1S : pCur1E;
                ptEnd = IsUnite ? pCur2E : pCur2S;
            }
            else
            {
                ptStart = IsUnite ? pCur2S : pCur2E;
                ptEnd = IsUnite ? pCur1E : pCur1S;
            }

            return PubMethodR.CreateBound(ptStart, ptEnd);
        }

        /// <summary>
        /// 获取绕某轴旋转角度所需信息
        /// </summary>
        /// <returns></returns>
        public static RotateInfo GetRotateInfo(this Line line, XYZ pt)
        {
            // QLine and RLine both start as the given line. Axis is a vertical segment one unit
            // long going up from pt. Angle is in degrees, from GetSlopeAngle.
            var info = new RotateInfo {
                QLine = line,
                RLine = line,
                XPoint = pt,
                Angle = line.GetSlopeAngle(),
                Axis = PubMethodR.CreateBound(pt, pt.NewZ(pt.Z + 1))
            };
            return info;
        }

        public static Line LineToBound(this Line line)
        {
            // An unbound line becomes a bound one, built from its origin along its direction
            // through PointToLine with length 1000000.
            return line.IsBound ? line : line.Origin.PointToLine(line.Direction, 1000000);
        }

        // 新建ModelCurve
        public static ModelCurve NewModelCurve(this Line line, SketchPlane sp = null)
        {
            if (!line.IsBound)
            {
                line = line.LineToBound();
            }

            if (null == sp)
            {
                // With no sketch plane given, a plane containing the line is built. v1 is a helper
                // axis that must not be parallel to the line, so it switches from Z to Y for a
                // vertical line.
                var v1 = XYZ.BasisZ;
                var v2 = line.Direction;
                if (v1.IsEqual(v2) || v1.IsEqual(-v2))
                {
                    v1 = XYZ.BasisY;
                }

                // Turning the direction a quarter turn about v1 gives a vector that is not
                // parallel to it. Their cross product is a normal perpendicular to the line, so
                // the plane through the start point contains the line.
                var vn = v2.CrossProduct(v2.VectorRotate(v1, Math.PI / 2));
                var plane = ExternalDataWrapper.Current.AppCreater.NewPlane(vn, line.StartPoint());
                sp = VersionAdapter.NewSketchPlaneVer(ExternalDataWrapper.Current.DocCreater, plane);
            }

            // The curve is created in the document held by ExternalDataWrapper.Current, which
            // needs an open transaction there.
            return ExternalDataWrapper.Current.DocCreater.NewModelCurve(line, sp);
        }

        // 创建夹角线所在平面
        // Create the plane that contains the line :)
        public static Plane Plane(this Line line, Curve curve, Document doc)
        {
            // Returns null unless one plane holds both curves. For a Line, the two must meet once
            // extended. For an Arc, the line must be perpendicular to the arc's normal and its
            // origin must lie in the arc's plane.
            Plane plane = null;
            if (curve is Line)
            {
                // The clones are made unbound, so the test uses infinite lines and the arguments
                // stay unchanged.
                var line1 = line.Clone() as Line;
                line1.MakeUnbound();
                var line2 = curve.Clone() as Line;
                line2.MakeUnbound();
                if (line1.GetIntersections(line2).Count > 0)
                {
                    var v1 = line1.Direction;
                    // v2 is normal to both directions, and v3 lies in their common plane
                    // perpendicular to v1. Together v1 and v3 span the plane through line1's
                    // origin.
                    var v2 = line2.Direction.CrossProduct(v1);
                    var v3 = v2.CrossProduct(v1);
                    plane = doc.Application.Create.NewPlane(v1, v3, line1.Origin);
                }
            }
            else if (curve is Arc)
            {
                var ac = curve as Arc;
                plane = doc.Application.Create.NewPlane(ac.Normal, ac.Center);
                if (!line.Direction.AngleTo(ac.Normal).IsEqual(Math.PI / 2) || !plane.IsInside(line.Origin))
                {
                    plane = null;
                }
            }

            return plane;
        }

        //* 调整某条线为XY轴或与某轴夹45度角 //
        public static Line AdjustLine(this Line line)
        {
            // Snaps the end so the line runs exactly along X, along Y or on a 45° diagonal,
            // keeping the start point.
            var pt1 = CurveExtend.StartPoint(line);
            var pt2 = CurveExtend.EndPoint(line);
            // An X that is nearly equal is copied from the start into the end, giving an exact
            // Y-direction line. The Y branch mirrors this.
            if (pt1.X.IsEqual(pt2.X))
            {
                pt2 = new XYZ(pt1.X, pt2.Y, pt2.Z);
            }
            else if (pt1.Y.IsEqual(pt2.Y))
            {
                pt2 = new XYZ(pt2.X, pt1.Y, pt2.Z);
            }
            else
            {
                var unitVector = line.UnitVector();
                var all45 = Math.PI / 4;
                var angle = unitVector.QuadrantAngle();
                // Only an angle already within tolerance of a multiple of 45° is snapped. Any
                // other slope leaves the end unchanged.
                if ((angle % all45).IsZero() || (angle % all45).IsEqual(all45))
                {
                    for (var i = 0; i < 4; i++)
                    {
                        var angle45 = Math.PI / 2 * i + all45;
                        if (angle.IsEqual(angle45))
                        {
                            angle = angle45;
                            break;
                        }
                    }

                    // The end is rebuilt from the start along the snapped angle at the full
                    // length. For example, length √2 at π/4 puts it at start + (1,1,0), so the end
                    // takes the start's Z.
                    pt2 = pt1 + XYZ.BasisX.VectorRotate(angle) * line.Length;
                }
            }

            return XYZExtend.NewLine(pt1, pt2);
        }
    }
}
