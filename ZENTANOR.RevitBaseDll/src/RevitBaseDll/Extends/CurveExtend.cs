/*
 * Extension methods on the Revit Curve type that branch on whether a curve is a Line or an Arc and
 * hand each case to a type-specific helper. Curves of any other kind get null, false or the input
 * back, depending on the method. Endpoint and parameter reads go through StartPoint, EndPoint and
 * GetEndParameterEx, and the geometry methods below build on them. Splitting works in layers:
 * SplitFrom cuts one curve at one point, GetBreakCurves orders many points by distance from the
 * start and cuts repeatedly, and SplitTo cuts a list of curves where they meet this curve. The
 * intersection and containment queries all read a CurveRelation built by Relation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// Curve 扩展
    /// </summary>
    public static class CurveExtend
    {
        #region 基本方法

        /// <summary>
        /// 添加高度
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dZ"></param>
        /// <returns></returns>
        public static Curve AddZ(this Curve curve, double dZ)
        {
            // Only Line and Arc are handled. Any other curve type falls through to a null return,
            // so callers must check the result before using it.
            if (IsLine(curve))
            {
                return GetLine(curve).AddZ( dZ);
            }
            else if (IsArc(curve))
            {
                return GetArc(curve).AddZ( dZ);
            }
            return null;
        }

        /// <summary>
        /// 设置高度
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dZ"></param>     
        /// <returns></returns>
        public static Curve NewZ(this Curve curve, double dZ)
        {
            // Dispatches to the Line or Arc NewZ helper with the same dZ. Like AddZ, it returns
            // null for every other curve type.
            if (IsLine(curve))
            {
                return GetLine(curve).NewZ( dZ);
            }
            else if (IsArc(curve))
            {
                return GetArc(curve).NewZ( dZ);
            }
            return null;
        }

        /// <summary>
        /// 设置为0高度
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Curve NewZ(this Curve curve)
        {
            // Passes 0 as the elevation. IsEqual2 and Distance2D call this overload to flatten
            // curves before comparing or measuring in plan.
            return curve.NewZ(0);
        }

        /// <summary>
        /// 获取格式化的字符串：{x1,y1,z1},{x2,y2,z2}
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static string GetFormatString(this Curve curve)
        {
            // Arc is tested before Line. The arc string adds the center as a third point, so two
            // arcs with the same ends but different centers format differently. Any other curve
            // type falls back to Curve.ToString.
            if (curve is Arc)
            {
                // Doubled braces are literal in string.Format, so the result is one outer brace
                // pair around the comma-joined point strings, for example {p0,p1,c}.
                string strFormat = "{{{0},{1},{2}}}";
                Arc arcTem = curve as Arc;
                return string.Format(strFormat, StartPoint(arcTem).ToString2(), EndPoint(arcTem).ToString2(), arcTem.Center.ToString2());
            }
            else if (curve is Line)
            {
                string strFormat = "{{{0},{1}}}";
                Line arcTem = curve as Line;
                return string.Format(strFormat, StartPoint(arcTem).ToString2(), EndPoint(arcTem).ToString2());
            }
            return curve.ToString();
        }

        /// <summary>
        /// 获取直线 有可能会返回null
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Line GetLine(this Curve curve)
        {
            // The as-cast gives null instead of throwing when the curve is not a Line.
            return curve as Line;
        }

        /// <summary>
        /// 获取直线
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Line ToLine(this Curve curve)
        {
            // A Line is returned as is. Any other curve is replaced by XYZExtend.NewLine built
            // only from its start and end points, so no other shape information is passed on.
            if (IsLine(curve))
            {
                return GetLine(curve);
            }

            return XYZExtend.NewLine(StartPoint(curve), EndPoint(curve));
        }

        /// <summary>
        /// 获取弧线 有可能会返回null
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Arc GetArc(this Curve curve)
        {
            return curve as Arc;
        }

        /// <summary>
        /// 是否是直线
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static bool IsLine(this Curve curve)
        {
            // The is-test yields false for null, so a null curve is reported as not a line, and
            // IsNotLine then reports true.
            return curve is Line;
        }
        /// <summary>
        /// 是否不是直线
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static bool IsNotLine(this Curve curve)
        {
            return !(curve is Line);
        }

        /// <summary>
        /// 是否是圆弧
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static bool IsArc(this Curve curve)
        {
            return curve is Arc;
        }
        /// <summary>
        /// 是否不是圆弧
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static bool IsNotArc(this Curve curve)
        {
            return !(curve is Arc);
        }

        /// <summary>
        /// 是否水平
        /// </summary> 
        /// <param name="curve"></param>
        /// <returns></returns>
        public static bool IsHorizontal3D(this Curve curve)
        {
            // Compares only the two endpoint elevations under the DoubleExt tolerance. An arc
            // whose ends are level still counts as horizontal even if its plane is tilted.
            return DoubleExt.IsEqual(StartPoint(curve).Z, EndPoint(curve).Z);
        }
        #endregion


        #region 获取属性
        /// <summary>
        /// 判断线条是否存在于某个列表中
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="listCurves"></param>
        /// <returns></returns>
        public static bool ExsitsInlist(this Curve curve, IList<Curve> listCurves)
        {
            // A null or empty list returns false before any comparer is created.
            if (null == listCurves || listCurves.Count <= 0)
            {
                return false;
            }
            // Membership is decided by CurveEqualComparer through LINQ Contains, not by reference
            // equality. ExsitsInlist2 differs only in using CurveEqualComparer2.
            return listCurves.Contains(curve, new CurveEqualComparer());
        }

        /// <summary>
        /// 判断线条是否存在于某个列表中（使用第二种比较方式）
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="listCurves"></param>
        /// <returns></returns>
        public static bool ExsitsInlist2(this Curve curve, IList<Curve> listCurves)
        {
            if (null == listCurves || listCurves.Count <= 0)
            {
                return false;
            }
            return listCurves.Contains(curve, new CurveEqualComparer2());
        }

        /// <summary>
        /// 获取开始点
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static XYZ StartPoint(this Curve curve)
        {
            // Index 0 selects the start end and EndPoint uses 1. Both read through GetEndPointVer
            // rather than calling Curve.GetEndPoint directly.
            int i = 0;
            return curve.GetEndPointVer(i);
        }

        /// <summary>
        /// 获取结束点
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static XYZ EndPoint(this Curve curve)
        {
            int i = 1;
            return curve.GetEndPointVer(i);
        }

        /// <summary>
        /// 获取中间点
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static XYZ MiddlePoint(this Curve curve)
        {
            // 如果没有边界，则返回null
            if (!curve.IsBound)
                return null;

            // The raw parameter range is used and averaged, then evaluated with normalized set to
            // false. For example, ends at 2.0 and 4.0 give parameter 3.0. Line parameters are
            // lengths and arc parameters are angles, so for both types this gives the middle by
            // length.
            double Param0 = curve.GetEndParameterEx(0);
            double Param1 = curve.GetEndParameterEx(1);

            return curve.Evaluate((Param1 + Param0) / 2, false);
        }


        /// <summary>
        /// 获取线条上的终点参数
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double GetEndParameterEx(this Curve curve, int index)
        {
            // Thin wrapper over Curve.GetEndParameter: index 0 is the start and 1 is the end. The
            // callers in this class check IsBound before reaching it.
            return curve.GetEndParameter(index);
        }

        /// <summary>
        /// 按照距离偏移线条,正负区分偏移方向
        /// 如果点和线之间的位置随距离变化导致线条位置发生变化，那么距离值为负
        /// 如果线条是圆弧，那么弧线的方向必须与点和圆弧之间的方向一致
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <param name="dValue"></param>
        /// <returns></returns>
        public static Curve Offset(this Curve curve, XYZ pt, double dValue)
        {
            // sideDir is the unit vector from the curve's perpendicular foot to pt. A line is then
            // translated by sideDir times dValue, so a positive value moves it toward pt and a
            // negative value moves it away.
            Curve newCurve = null;
            XYZ sideDir = curve.OffsetDirection(pt);
            XYZ offsetDir = sideDir * dValue;

            if (curve.IsLine())
            {
                newCurve = curve.OffsetVector(offsetDir);
            }
            else
            {
                // For the non-line branch, arcTem.UnitVector(pt) is compared with sideDir. When
                // they point in opposite directions, the sign of dValue is flipped before the
                // distance-based Offset overload is called.
                Arc arcTem = curve.GetArc();
                XYZ ptC = arcTem.UnitVector(pt);
                if (sideDir.IsOppositeDirection(ptC))
                {
                    dValue = -dValue; 
                }
                newCurve = curve.Offset(dValue);
            }

            return newCurve;
        }

        /// <summary>
        /// 按照距离偏移线条,正负区分偏移方向
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dValue"></param>
        /// <returns></returns>
        public static Curve Offset(this Curve curve, double dValue)
        {
            // The sign handling is left entirely to the Line or Arc Offset helper. Curve types
            // other than those two give null.
            Curve newCurve = null;
            if (curve is Line)
            {
                newCurve = (curve as Line).Offset(dValue);
            }
            else if (curve is Arc)
            {
                newCurve = (curve as Arc).Offset(dValue);
            }
            return newCurve;
        }

        /// <summary>
        /// 按照一个向量移动线条
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="vec"></param>
        /// <returns></returns>
        public static Curve OffsetVector(this Curve curve, XYZ vec)
        {

            // A Transform is built from vec by GetTransform and applied through GetTransformedEx,
            // so a new displaced curve is returned and the input is not moved.
            Transform transform = vec.GetTransform();
            return curve.GetTransformedEx(transform);
        }
        #endregion

        #region 方法

        /// <summary>
        /// 延长线条
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <returns></returns>
        public static Curve ExtendLength(this Curve curve, double dLen)
        {
            // Extends both ends by dLen in API units. The Mm variants run dLen through
            // ConvertToAPI first and then make the same call.
            return curve.ExtendLength(dLen, true, true);
        }

        /// <summary>
        /// 延长线条
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <returns></returns>
        public static Curve ExtendLengthMm(this Curve curve, double dLen)
        {
            // dLen passes through ConvertToAPI before the same both-ends call that ExtendLength
            // makes.
            dLen = dLen.ConvertToAPI();
            return curve.ExtendLength(dLen, true, true);
        } 

        /// <summary>
        /// 延长线条起始端
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <returns></returns>
        public static Curve ExtendStart(this Curve curve, double dLen)
        {
            // Only the start parameter moves; the end stays where it was.
            return curve.ExtendLength(dLen, true, false);
        }

        /// <summary>
        /// 延长线条起始端
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <returns></returns>
        public static Curve ExtendStartMm(this Curve curve, double dLen)
        {
            dLen = dLen.ConvertToAPI();
            return curve.ExtendLength(dLen, true, false);
        }

        /// <summary>
        /// 延长线条结束端
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <returns></returns>
        public static Curve ExtendEnd(this Curve curve, double dLen)
        {
            // Only the end parameter moves; the start stays where it was.
            return curve.ExtendLength(dLen, false, true);
        }

        /// <summary>
        /// 延长线条结束端
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <returns></returns>
        public static Curve ExtendEndMm(this Curve curve, double dLen)
        {
            dLen = dLen.ConvertToAPI();
            return curve.ExtendLength(dLen, false, true);
        }

        /// <summary>
        /// 延长线条起始端和结束端
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="dLen"></param>
        /// <param name="blnStart"></param>
        /// <param name="blnEnd"></param>
        /// <returns></returns>
        public static Curve ExtendLength(this Curve curve, double dLen, bool blnStart, bool blnEnd)
        {
            // 如果没有边界，则无法实现
            if (!curve.IsBound)
                return curve;
            // Works in parameter space. For a line, a parameter step equals a length. For an arc
            // it is an angle, so dLen is divided by the radius first. Example: radius 5 and dLen 2
            // add 0.4 radians at each chosen end.
            double dStart = curve.GetEndParameterEx(0);
            double dEnd = curve.GetEndParameterEx(1);

            Curve curenNew = null;
            if (curve is Arc)
            {
                dLen = dLen / (curve as Arc).Radius;
            }

            // When the end parameter is below the start, the sign of dLen is flipped so that each
            // chosen end still moves outward, away from the other end.
            if (dEnd - dStart < 0)
            {
                dLen = -dLen;
            }
            // The start moves down the parameter range and the end moves up, so a negative dLen
            // trims instead of extending. Example: a line on [0,10] with dLen 2 at both ends
            // becomes [-2,12], length 14.
            dStart = blnStart ? dStart - dLen : dStart;
            dEnd = blnEnd ? dEnd + dLen : dEnd;

            // The new end points are read from the original curve at the shifted parameters, with
            // normalized set to false to match the raw values.
            XYZ endStart = curve.Evaluate(dStart, false);
            XYZ endEnd = curve.Evaluate(dEnd, false);

            // A line is rebuilt from the two points with CreateBound. An arc is rebuilt from three
            // points, the third coming from its MiddlePoint(start, end) helper. Any other curve
            // type leaves curenNew null.
            if (curve is Line)
            {
                curenNew = endStart.CreateBound(endEnd);
            }
            else if (curve is Arc)
            {
                curenNew = endStart.NewArc(endEnd, (curve as Arc).MiddlePoint(endStart, endEnd));
            }

            return curenNew;
        }

        /// <summary>
        /// 返回一个反向的线条
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static Curve Reverse(this Curve curve)
        {
            // The Line or Arc Reverse helper does the work. For other curve types the result is
            // null.
            Curve curenNew = null;
            if (curve is Line)
            {
                curenNew = (curve as Line).Reverse();
            }
            else if (curve is Arc)
            {
                curenNew = (curve as Arc).Reverse();
            }
            return curenNew;
        }

        /// <summary>
        /// 根据线条的朝向，返回一个反向的线条，如果线条不是该朝向，返回原线条
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="ptCenter"></param>
        /// <returns></returns>
        public static Curve Reverse(this Curve curve, XYZ ptCenter)
        {
            // 按照线条方向重新生成线条
            Curve curve2 = curve;
            // The sign of the Z component of (start - center) × (end - center) gives the turn
            // direction seen from +Z. Example: center at the origin, start (1,0,0) and end (0,1,0)
            // give Z = 1, so the curve is kept. Swapping the ends gives -1, so it is reversed. A Z
            // of exactly 0 keeps the curve.
            XYZ ptV = curve.StartPoint() - ptCenter;
            XYZ ptV2 = curve.EndPoint() - ptCenter;
            XYZ ptV3 = ptV.CrossProduct(ptV2);
            if (ptV3.Z < 0)
            {
                curve2 = curve.Reverse();
            }
            return curve2;
        }

        /// <summary>
        /// 线条或垂直点
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <param name="useVerticalPoint">true:表面垂直点算法 false：内部垂直算法</param>
        /// <returns></returns>
        public static XYZ GetProjectPt(this Curve curve, XYZ pt, bool useVerticalPoint = false)
        {
            // By default Curve.Project gives the closest point on the bound curve, which may be an
            // endpoint. With useVerticalPoint set to true, VerticalPoint is used instead; it works
            // on the unbound line or on the circle through the arc.
            if (!useVerticalPoint)
            {
                IntersectionResult intersectionResult = curve.Project(pt);

                return intersectionResult.XYZPoint;
            }
            return curve.VerticalPoint(pt);
        }

        /// <summary>
        /// 根据线的长短分割线条
        /// </summary>
        /// <param name="dSectLen"></param>
        public static List<Curve> ToLines(this Curve curve, double dSectLen)
        {
            // A Line comes back as a one-item list holding the same object. An Arc is split by
            // GetArcLines using dSectLen. Any other type gives an empty list.
            List<Curve> listCurves = new List<Curve>();

            if (curve is Line)
            {
                listCurves.Add(curve);
            }

            else if (curve is Arc)
            {
                Arc arc = curve as Arc;
                listCurves = arc.GetArcLines(dSectLen);
            }
            return listCurves;
        }

        /// <summary>
        /// 获取线数据
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="ptS"></param>
        /// <param name="ptE"></param>
        /// <param name="dBulge"></param>
        public static void GetCurveData(this Curve curve, out XYZ ptS, out XYZ ptE, out double dBulge)
        {
            // Start and end are always filled. The bulge stays 0 unless the curve is an Arc, in
            // which case it comes from GetArcBulge on the center and the two endpoints.
            ptS = curve.StartPoint();
            ptE = curve.EndPoint();
            dBulge = 0;

            if (curve is Arc)
            {
                Arc arc = curve as Arc;

                XYZ ptO = arc.Center;

                dBulge = ptO.GetArcBulge(ptS, ptE);
            }
        }

        /// <summary>
        /// 当前线条与另外一个线条是否相等
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool IsEqual(this Curve curve1, Curve curve2)
        {
            // Only same-type pairs can be equal. A Line against an Arc, or a curve of any other
            // type, always gives false. The false flag is passed unchanged to the type helpers.
            if (curve1 is Line && curve2 is Line)
            {
                Line line1 = curve1 as Line;
                Line line2 = curve2 as Line;
                return line1.IsEqual(line2, false);
            }
            else if (curve1 is Arc && curve2 is Arc)
            {
                Arc rc1 = curve1 as Arc;
                Arc arc2 = curve2 as Arc;

                return rc1.IsEqual(arc2, false);
            }
            return false;
        }

        /// <summary>
        /// 为了防止错误，把z设置为0
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool IsEqual2(this Curve curve1, Curve curve2)
        {
            // Null on either side gives false. Otherwise both curves are flattened to Z = 0 first,
            // so curves that differ only in elevation compare as equal. A type other than Line or
            // Arc flattens to null and therefore compares as unequal.
            if (curve1 == null || curve2 == null)
            {
                return false;
            }
            return curve1.NewZ().IsEqual(curve2.NewZ()); 
        }

        /// <summary>
        /// 判断线条是否首尾相连
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool IsLinked(this Curve curve1, Curve curve2)
        {
            // Two equal curves are not counted as linked, even though their ends coincide.
            // Otherwise any of the four endpoint pairings that match under XYZ IsEqual makes them
            // linked, whatever their directions.
            if (curve1.IsEqual(curve2))
            {
                return false;
            }

            return curve1.StartPoint().IsEqual(curve2.StartPoint())
                || curve1.StartPoint().IsEqual(curve2.EndPoint())
                || curve1.EndPoint().IsEqual(curve2.StartPoint())
                || curve1.EndPoint().IsEqual(curve2.EndPoint());
        }

        /// <summary>
        /// 线条是否相连
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="listCurve"></param>
        /// <returns></returns>
        public static bool IsLinked(this Curve curve, IList<Curve> listCurve)
        {
            // Stops at the first linked member. An empty list gives false.
            bool linked = false;
            foreach (Curve c in listCurve)
            {
                if (curve.IsLinked(c))
                {
                    linked = true;
                    break;
                }
            }
            return linked;
        }

        /// <summary>
        /// 是否在线上
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool IsOnLine(this Curve curve, Curve curve2)
        {
            // Requires the relation's IsOnCurve flag and also either IsGemination or
            // IsAnastomosis. Those flags are computed inside CurveRelation.
            CurveRelation cr = curve.Relation( curve2);
            return (cr.IsOnCurve && (cr.IsGemination || cr.IsAnastomosis));
        }

        /// <summary>
        /// 是否在线上
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool IsOnCurve(this Curve curve1, Curve curve2)
        {
            // Parallel here means parallel lines, or arcs for which IsSameCirque holds. The clone
            // is made unbound so that the caller's curve is not mutated and the test runs against
            // the infinite line or full circle. Only curve2's start point is tested, so collinear
            // segments that do not overlap still count.
            if (curve1.IsParallel(curve2))
            {
                Curve curveTem = curve1.Clone();
                curveTem.MakeUnbound();
                return curveTem.IsOnCurve(curve2.StartPoint());
            }
            return false;
        }

        /// <summary>
        /// 是否相交
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static bool IsIntersection(this Curve line1, Curve line2)
        {
            // The out point is discarded; only the bool result is used.
            XYZ newP = null;
            return line1.GetIntersection(line2, out newP);
        }

        /// <summary>
        /// 获取线条交点
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static XYZ GetIntersection(this Curve line1, Curve line2)
        {
            XYZ newP = null;
            // Returns null when there is no intersection, because GetIntersection leaves the out
            // value null in that case.
            GetIntersection(line1, line2, out newP);
            return newP;
        }

        /// <summary>
        /// 获取线条交点
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static bool GetIntersection(this Curve line1, Curve line2, out XYZ pt)
        {
            XYZ p1 = null;
            return line1.GetIntersection(line2, out pt, out p1);
        }

        /// <summary>
        /// 获取交点
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static bool GetIntersection(this Curve line1, Curve line2, out XYZ p1, out XYZ p2)
        {
            // At most the first two intersection points are exposed, and p2 stays null when there
            // is only one. Their order is the order held in CurveRelation.IntersectPoint.
            p1 = null;
            p2 = null;
            List<XYZ> listPts = line1.GetIntersections(line2);
            if (listPts.Count > 0)
            {
                p1 = listPts[0];
                if (listPts.Count > 1)
                {
                    p2 = listPts[1];
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 返回线条交点集合
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static List<XYZ> GetIntersections(this Curve curve1, Curve curve2)
        {
            // A null curve1 yields null, not an empty list.
            if (null == curve1)
            {
                return null;
            }
            return curve1.Relation(curve2).IntersectPoint;
        }

        /// <summary>
        /// 一个线是另外一个线是否包含
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static bool IsContain(this Curve line1, Curve line2)
        {
            // Reads CurveRelation.IsInside1; which curve must lie inside which is decided there.
            return line1.Relation(line2).IsInside1;
        }

        /// <summary>
        /// 获取分割点 count是分割的数量 返回的点数是count+1
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static XYZ[] GetDividePoints(this Curve curve, int count)
        {
            // count must be positive and the curve must be bound, otherwise the result is null.
            // Steps are even in parameter, which for a line or arc means even in length. Example:
            // parameters 0 to 6 with count 3 give a step of 2 and points at 0, 2, 4 and 6, that is
            // count+1 points including both ends.
            if (count <= 0)
            {
                return null;
            }

            if (!curve.IsBound)
            {
                return null;
            }

            List<XYZ> listXyzs = new List<XYZ>();
            double dStart = curve.GetEndParameterEx(0);
            double dEnd = curve.GetEndParameterEx(1);

            double dData = (dEnd - dStart) / count;

            for (int i = 0; i < count + 1; i++)
            {
                listXyzs.Add(curve.Evaluate(dStart + i * dData, false));

            }

            return listXyzs.ToArray();
        }

        /// <summary>
        /// 获取分割点 space是分割长度
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="space"></param>
        /// <returns></returns>
        public static XYZ[] GetDividePoints(this Curve curve, double space)
        {
            // space is a raw parameter step, so for an arc it is measured in radians. Its sign is
            // dropped, and a step of zero under the DoubleExt tolerance gives null, which also
            // keeps the loop below from running without end.
            space = Math.Abs(space);

            if (DoubleExt.IsEqual(space, 0))
            {
                return null;
            }

            if (!curve.IsBound)
            {
                return null;
            }

            List<XYZ> listXyzs = new List<XYZ>();
            double dStart = curve.GetEndParameterEx(0);
            double dEnd = curve.GetEndParameterEx(1);

            // Samples start at the start parameter and continue while strictly below the end, then
            // the exact end point is appended, so the last gap can be shorter than space. Example:
            // range 0 to 5 with space 2 gives 0, 2, 4 and then the end at 5.
            for (double cur = dStart; cur < dEnd; cur += space)
            {
                listXyzs.Add(curve.Evaluate(cur, false));
            }
            listXyzs.Add(curve.EndPoint());
            return listXyzs.ToArray();
        }

        /// <summary>
        /// 根据点打段线条
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pts"></param>     
        /// <returns></returns>
        public static List<Curve> GetBreakCurves(this Curve curve, XYZ[] pts)
        {
            // Points not on the curve are skipped. The rest are insertion-sorted by
            // LengthToStartPoint, with listDouble and listXyz kept in step; a point whose length
            // equals an existing one is placed after it.
            List<Curve> listCurves = new List<Curve>();
            List<XYZ> listXyz = new List<XYZ>();
            List<double> listDouble = new List<double>();

            foreach (XYZ p in pts)
            {
                if (!curve.IsOnCurve(p))
                {
                    continue;
                }

                double dLength = curve.LengthToStartPoint(p);
                int k = 0;
                for (int i = 0; i < listDouble.Count; i++)
                {
                    if (listDouble[i] > dLength)
                    {
                        break;
                    }
                    k = i + 1;
                }
                listDouble.Insert(k, dLength);
                listXyz.Insert(k, p);
            }

            // Each cut works on the last piece. The points are in ascending order from the start,
            // so each next point lies on the tail left by the previous cut. SplitFrom returns a
            // piece unchanged when a point is within its end tolerance, so such points cause no
            // cut.
            listCurves.Add(curve);

            foreach (XYZ item in listXyz)
            {
                Curve cv = listCurves[listCurves.Count - 1];
                listCurves.RemoveAt(listCurves.Count - 1);
                listCurves.AddRange(cv.SplitFrom(item));
            }

            // If no cut happened, the only item is the original curve, and it is removed, so the
            // caller gets an empty list rather than the input.
            if (listCurves.Count == 1)
            {
                listCurves.RemoveAt(0);
            }

            return listCurves;
        }

        /// <summary>
        /// 根据点打段线条,blnEnd是否减掉起始和结束线条
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pts"></param>
        /// <param name="blnEnd"></param>
        /// <returns></returns>
        public static List<Curve> GetBreakCurves(this Curve curve, XYZ[] pts, bool blnEnd)
        {
            // With blnEnd set to true, the last and first pieces are dropped. Example: two
            // interior points give three pieces, and only the middle one is kept.
            List<Curve> listCurves = curve.GetBreakCurves(pts);
            if (blnEnd)
            {
                if (listCurves.Count > 0)
                {
                    listCurves.RemoveAt(listCurves.Count - 1);
                }
                if (listCurves.Count > 0)
                {
                    listCurves.RemoveAt(0);
                }
            }
            return listCurves;
        }

        /// <summary>
        /// 获取垂点
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static XYZ VerticalPoint(this Curve curve, XYZ pt)
        {
            // For an arc, the foot is the center plus the radius along arc.UnitVector(pt), so it
            // lies on the full circle and may be outside the arc's span. For a line, an unbound
            // clone is projected, so the foot may lie past either end. Other curve types give
            // null.
            XYZ newPt = null;
            if (curve is Arc)
            {
                Arc arc = curve.GetArc();
                XYZ ptC = arc.UnitVector(pt);
                newPt = arc.Center + ptC * arc.Radius;
            }
            else if (curve is Line)
            {
                Curve curveTem = curve.Clone();
                curveTem.MakeUnbound();
                newPt = curveTem.Project(pt).XYZPoint;
            }
            return newPt;
        }

        /// <summary>
        /// 对XYZ进行排序
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pts"></param>
        /// <returns></returns>
        public static XYZ[] SortPoints(this Curve curve, XYZ[] pts)
        {
            // A copy of the array is sorted, so the caller's array keeps its order. Lines use
            // XYZComparer; every other curve is given to CurveXYZComparer through GetArc.
            List<XYZ> listPts = new List<XYZ>(pts);

            if (curve.IsLine())
            {
                listPts.Sort(new XYZComparer());
            }
            else
            {
                listPts.Sort(new CurveXYZComparer(curve.GetArc()));
            }

            return listPts.ToArray();
        }

        /// <summary>
        /// 投影点到线的2D距离
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static double Distance2D(this Curve curve, XYZ pt)
        {
            // The curve and the point are both flattened to Z = 0, so the distance is measured in
            // plan. The foot comes from VerticalPoint, so for a line this is the distance to the
            // infinite line. -1 signals that no foot was found, as for a type other than Line or
            // Arc.
            curve = curve.NewZ();
            pt = pt.NewZ();
            XYZ ptVer = curve.VerticalPoint(pt);
            if (ptVer != null)
            {
                return ptVer.DistanceTo(pt);
            }

            return -1;
        }

        /// <summary>
        /// 投影点到线的2D距离
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static double Distance2D(this Curve curve1, Curve curve2)
        {
            // Measures only from curve2's parameter midpoint, not its whole length.
            return curve1.Distance2D(curve2.MiddlePoint());
        }

        /// <summary>
        /// 获取单位向量
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        public static XYZ UnitVector(this Curve curve)
        {
            // Chord direction from start to end, normalized. For an arc this is not the tangent at
            // any end.
            return curve.EndPoint().Subtract(curve.StartPoint()).Normalize();
        }

        /// <summary>
        /// 判断点pt在线的哪一侧
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static XYZ OffsetDirection(this Curve curve, XYZ pt)
        {
            // The direction runs from the perpendicular foot to pt, so it points toward the side
            // pt is on. Offset uses it as the side to move toward.
            XYZ ptVer = curve.VerticalPoint(pt);
            return pt.Subtract(ptVer).Normalize();
        }

        /// <summary>
        /// 判断两线条是否平行
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool IsParallel(this Curve curve1, Curve curve2)
        {
            // Lines use the Line IsParallel helper and arcs use IsSameCirque, each called with
            // false. Mixed pairs or other types are never parallel.
            if (curve1 is Line && curve2 is Line)
            {
                return (curve1 as Line).IsParallel((curve2 as Line), false);
            }
            else if (curve1 is Arc && curve2 is Arc)
            {
                return (curve1 as Arc).IsSameCirque((curve2 as Arc), false);
            }
            return false;
        }

        /// <summary>
        /// 计算线条的交汇度，如果线条不交叉，则为-1
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static double OverlapRatio(this Curve curve1, Curve curve2)
        {
            // curve1 is first translated so that it passes through curve2's start, using the
            // vector from that start's projection on an unbound clone to the start itself. The
            // moved copy is overlapped with curve2, and the overlap length is divided by the
            // shorter original length. Example: lengths 10 and 4 with an overlap of 2 give 0.5.
            Curve curveTem = curve1.Clone();
            curveTem.MakeUnbound();
            XYZ vec = curve2.StartPoint() - curveTem.Project(curve2.StartPoint()).XYZPoint;
            Curve curveNew = curve1.GetTransformedEx(vec.GetTransform()).Overlap(curve2);
            if (null != curveNew)
            {
                return curveNew.Length / Math.Min(curve1.Length, curve2.Length);
            }
            return -1;
        }

        /// <summary>
        /// 点是否在线上
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static bool IsOnCurve(this Curve curve, XYZ pt)
        {
            // An arc's center is rejected explicitly before the distance test. Otherwise the point
            // counts as on the curve when Curve.Distance is zero within the DoubleExt tolerance.
            if (curve.IsArc())
            {
                Arc arcTem = curve as Arc;
                if (arcTem.Center.IsEqual(pt))
                {
                    return false;
                }
            }
            return DoubleExt.IsEqual(curve.Distance(pt), 0);
        }

        /// <summary>
        /// 点是否在线上
        /// </summary>
        /// <param name="curve"></param> 
        /// <param name="pt"></param>
        /// <param name="whereToZero"></param>
        /// <returns></returns>
        public static bool IsOnCurve(this Curve curve, XYZ pt, XYZOptions whereToZero)
        {
            // Only the point is reduced with To2DPoint for the XYZOptions given; the curve is
            // tested as it stands.
            XYZ ptTem = pt.To2DPoint(whereToZero);
            return curve.IsOnCurve(ptTem);
        }

        /// <summary>
        /// 两条线的合并,如果中间有断层则不合并
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static Curve Unite(this Curve curve1, Curve curve2)
        {
            // Same-type pairs only. Mixed pairs or other types return null, which UniteCurve
            // treats as a cue to try DisjiontUnite.
            if (curve1 is Line && curve2 is Line)
            {
                return (curve1 as Line).CombineLine(curve2 as Line);
            }
            else if (curve1 is Arc && curve2 is Arc)
            {
                return (curve1 as Arc).CombineArc((curve2 as Arc));
            }
            return null;
        }

        /// <summary>
        /// 两条线的合并,如果中间有断层则建立一个线连接两个线条
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static Curve UniteCurve(this Curve curve1, Curve curve2)
        {
            // When the plain union gives null, the DisjiontUnite path with IsUnite set to true is
            // tried instead.
            Curve curveNew = curve1.Unite(curve2);
            if (null == curveNew)
            {
                curveNew = curve1.DisjiontUnite(curve2);
            }
            return curveNew;
        }

        /// <summary>
        /// 两条线的相交，如果两线不相交，则返回null
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static Curve Overlap(this Curve curve1, Curve curve2)
        {
            // Reuses CombineLine and CombineArc with false as the extra argument, whereas Unite
            // calls them without it.
            if (curve1 is Line && curve2 is Line)
            {
                return (curve1 as Line).CombineLine(curve2 as Line, false);
            }
            else if (curve1 is Arc && curve2 is Arc)
            {
                return (curve1 as Arc).CombineArc((curve2 as Arc), false);
            }
            return null;
        }

        /// <summary>
        /// 两条线的不相交区域，如果两线不相交，则返回null
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static Curve Disjiont(this Curve curve1, Curve curve2)
        {
            // Disjiont and DisjiontUnite share one routine and differ only in the IsUnite flag.
            return curve1.DisjiontUnite(curve2, false);
        }

        /// <summary>
        /// 两条线的不相交集合
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static Curve DisjiontUnite(this Curve curve1, Curve curve2)
        {
            return curve1.DisjiontUnite(curve2, true);
        }

        /// <summary>
        /// 两条线的不相交集合
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <param name="IsUnite"></param>
        /// <returns></returns>
        public static Curve DisjiontUnite(this Curve curve1, Curve curve2, bool IsUnite)
        {
            // Dispatch depends on curve1 alone. curve2 is cast with as to the same type, so a
            // curve2 of another type reaches the helper as null.
            if (curve1 is Line)
            {
                return (curve1 as Line).DisjiontUnite(curve2 as Line, IsUnite);
            }
            else if (curve1 is Arc)
            {
                return (curve1 as Arc).DisjiontUnite(curve2 as Arc, IsUnite);
            }
            return null;
        }

        /// <summary>
        /// 新建线条的起末点
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        public static Curve NewStartAndEnd(this Curve curve, XYZ startPoint, XYZ endPoint)
        {
            // A null start or end keeps that end of the original curve.
            if (null == startPoint)
            {
                startPoint = curve.StartPoint();
            }

            if (null == endPoint)
            {
                endPoint = curve.EndPoint();
            }

            // A Line is always rebuilt between the two points. An Arc is rebuilt only when both
            // points lie at its radius from the center within the IsEqual tolerance, with
            // MiddlePoint giving the third point. In every other case the original curve is
            // returned unchanged.
            if (curve is Line)
            {
                return startPoint.CreateBound(endPoint);
            }
            else if (curve is Arc)
            {
                Arc arcTem = curve as Arc;
                XYZ ptC = arcTem.Center;
                if (startPoint.DistanceTo(ptC).IsEqual(arcTem.Radius) && endPoint.DistanceTo(ptC).IsEqual(arcTem.Radius))
                {
                    return startPoint.NewArc(endPoint, arcTem.MiddlePoint(startPoint, endPoint));
                }
            }

            return curve;
        }

        /// <summary>
        /// 生成一条新线条，该线条以startPoint为起点
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="startPoint"></param>
        /// <returns></returns>
        public static Curve NewStartPoint(this Curve curve, XYZ startPoint)
        {
            // Passing the current end point has the same effect as passing null for it.
            return curve.NewStartAndEnd(startPoint, curve.EndPoint());
        }

        /// <summary>
        /// 生成一条新线条，该线条以endPoint为结束
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        public static Curve NewEndPoint(this Curve curve, XYZ endPoint)
        {
            return curve.NewStartAndEnd(curve.StartPoint(), endPoint);
        }

        /// <summary>
        /// 把一个线打断,成两截
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="splitPoint"></param>
        /// <returns></returns>
        public static List<Curve> SplitFrom(this Curve curve, XYZ splitPoint)
        {
            // Nothing is cut when the point is null, not on the curve, or within 10 millimetres
            // (converted with ConvertToAPI) of either endpoint. In each of those cases the list
            // holds only the original curve.
            List<Curve> listCurves = new List<Curve>();

            if (null != splitPoint && curve.IsOnCurve(splitPoint))
            {
                double dSpace = 10;
                dSpace = dSpace.ConvertToAPI(DisplayUnitType.DUT_MILLIMETERS);
                XYZ ptS = curve.StartPoint();
                XYZ ptE = curve.EndPoint();
                if (ptS.DistanceTo(splitPoint) > dSpace && ptE.DistanceTo(splitPoint) > dSpace)
                {
                    // Both halves are rebuilt from their endpoints, lines with CreateBound and
                    // arcs from three points with MiddlePoint giving the inner one. The halves run
                    // from start to split point and from split point to end.
                    if (curve is Line)
                    {
                        listCurves.Add(ptS.CreateBound(splitPoint));
                        listCurves.Add(splitPoint.CreateBound(ptE));
                    }
                    else if (curve is Arc)
                    {
                        Arc arc = curve as Arc;
                        listCurves.Add(ptS.NewArc(splitPoint, arc.MiddlePoint(ptS, splitPoint)));
                        listCurves.Add(splitPoint.NewArc(ptE, arc.MiddlePoint(splitPoint, ptE)));
                    }
                }

            }
            if (listCurves.Count == 0)
            {
                listCurves.Add(curve);
            }
            return listCurves;
        }

        /// <summary>
        /// 以交点为分割点，把一个线分成几段
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="listCurves"></param>
        /// <returns></returns>
        public static List<Curve> SplitTo(this Curve curve, List<Curve> listCurves)
        {
            // Each curve in listCurves is cut at every point where it meets this curve; this curve
            // is neither split nor returned.
            List<Curve> listCurveNew = new List<Curve>();
            foreach (Curve item in listCurves)
            {
                List<Curve> listTem = new List<Curve>();
                listTem.Add(item);

                List<XYZ> listSplitPts = curve.GetIntersections(item);
                // After each point, every current piece is split again, because the point lies on
                // only one of them and SplitFrom leaves the others whole. Example: two
                // intersection points on one line give at most three pieces.
                foreach (XYZ ptSplit in listSplitPts)
                {
                    List<Curve> listNewTem = new List<Curve>();
                    foreach (Curve cv in listTem)
                    {
                        listNewTem.AddRange(cv.SplitFrom(ptSplit));
                    }
                    listTem = listNewTem;
                }
                listCurveNew.AddRange(listTem);
            }
            return listCurveNew;
        }

        /// <summary>
        /// 计算线条和起始点之间的线条的长度
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static double LengthToStartPoint(this Curve curve, XYZ p)
        {
            // For a line this is the straight distance from the start to p. For an arc, the angle
            // from start to p around the center, measured by AngleOnPlaneTo about arc.Normal in
            // the range 0 to 2π, is multiplied by the radius. Example: radius 2 and a quarter turn
            // give π. Other types give 0, and p is not checked to lie on the curve.
            double dLen = 0;
            XYZ ptTem = curve.StartPoint();

            if (curve is Line)
            {
                dLen = ptTem.DistanceTo(p);
            }
            else if (curve is Arc)
            {
                Arc arc = curve as Arc;
                double rad = (ptTem - arc.Center).AngleOnPlaneTo(p - arc.Center, arc.Normal);
                dLen = arc.Radius * rad;
            }
            return dLen;
        }

        /// <summary>
        /// 查询线条与另外相交线条的关系
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static CurveRelation Relation(this Curve curve1, Curve curve2)
        {
            // A null curve2 gives null rather than a relation.
            if (null == curve2)
            {
                return null;
            }
            return new CurveRelation(curve1, curve2);
        }

        /// <summary>
        /// 判断二个线条方向是否相同，主要是对于arc而言
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <returns></returns>
        public static bool SameDirection(this Curve curve1, Curve curve2)
        {
            // Lines compare direction vectors, so two lines running in opposite directions differ.
            // Arcs compare normals, so two coplanar arcs running opposite ways differ. Mixed pairs
            // or other types give false.
            if (curve1 is Line && curve2 is Line)
            {
                XYZ dir1 = GetLine(curve1).Direction;
                XYZ dir2 = GetLine(curve2).Direction;
                return dir1.IsEqual(dir2);
            }
            else if (curve1 is Arc && curve2 is Arc)
            {
                XYZ dir1 = GetArc(curve1).Normal;
                XYZ dir2 = GetArc(curve2).Normal;
                return dir1.IsEqual(dir2);
            }
            return false;
        }
        

        /// <summary>
        /// 新建模型线
        /// </summary>
        /// <param name="curve"></param>
        /// <param name="sp"></param>
        /// <returns></returns>
        public static ModelCurve NewModelCurve(this Curve curve, SketchPlane sp = null)
        {
            // Dispatches to the Line or Arc NewModelCurve helper with the same sketch plane, which
            // is null by default. Other types give null.
            if (curve.IsLine())
            {
                return curve.GetLine().NewModelCurve(sp);
            }
            else if (curve.IsArc())
            {
                return curve.GetArc().NewModelCurve(sp);
            }
            return null;
        }

        
        /// <summary>
        /// 查找二条线平齐的平面
        /// </summary>
        /// <param name="curve1"></param>
        /// <param name="curve2"></param>
        /// <param name="doc"></param>
        /// <returns></returns> 
        public static Plane Plane(this Curve curve1, Curve curve2, Document doc)
        {
            Plane plane = null;
            
            // Dispatch depends on curve1's type; curve2 and doc are passed to the helper
            // unchanged. Other types give null.
            if (curve1 is Line)
            {
                plane = (curve1 as Line).Plane( curve2, doc);
            }
            else if (curve1 is Arc)
            {
                plane = (curve1 as Arc).Plane( curve2, doc);
            }
            return plane;
        }

        #endregion

    }
}
