/*
 * Extension methods on Revit's XYZ for comparing, converting and rounding points, for plane angle
 * and bulge calculations, for point-on-curve and point-in-loop tests, for rotation, and for
 * building lines, arcs, outlines and detail curves. Most methods are small building blocks that
 * call each other: the tolerant IsEqual feeds the list lookups, QuadrantAngle feeds the slope and
 * quadrant helpers, and the three-point IsInLine feeds the multi-point collinearity checks. No
 * state is kept between calls. The exceptions are GetCorssLine and NewTraceLine, which read the
 * active view and document from ExternalDataWrapper.Current and add detail curves to that
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Geometry;

using GeoPointD = ZENTANOR.DotNetDll.Geometry.Geometry2d.PointD;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class XYZExtend
    {
        /// <summary> 两点间的极大、极小格式化信息 </summary>
        public static PointDistanceInfo DistanceInfoTo(this XYZ p1, XYZ p2)
        {
            // The pair is wrapped as given; IsInLine relies on this object's Distance and its
            // P1/P2 endpoints.
            return new PointDistanceInfo(p1, p2);
        }

        /// <summary>
        /// Collinearity test for three points: a line is built through the ends of the longest of
        /// the three edges, and every point must lie on it. Example: (0,0,0), (1,0,0) and (3,0,0)
        /// give edges 1, 2 and 3, so the line runs between (3,0,0) and (0,0,0) and all three points
        /// pass.
        /// </summary>
        public static bool IsInLine(this XYZ p1, XYZ p2, XYZ p3, bool checkSideSum = false)
        {
            //三点形成三个边，获取最大边
            var eLen1 = p1.DistanceInfoTo(p2);
            var eLen2 = p2.DistanceInfoTo(p3);
            var eLen3 = p3.DistanceInfoTo(p1);
            // The longest edge is used so that the other two points fall between its ends, which
            // lets a bounded line contain them.
            var eMax = PointDistanceInfo.Max(eLen1, eLen2, eLen3);
            var line = PubMethodR.CreateBound(eMax.P1, eMax.P2);
            var ps = new XYZ[] { p1, p2, p3 };
            foreach(var p in ps) {
                if(!line.IsOnCurve(p)) { return false; }
            }

            if(checkSideSum) { //共线检测，验证‘大边’长是否是‘小边’的和
                // The sum of all three lengths minus the longest leaves the sum of the two shorter
                // ones. In the example above that is 1 + 2 = 3, which matches the longest edge
                // only when the points are collinear.
                var x = eLen1.Distance + eLen2.Distance + eLen3.Distance - eMax.Distance;
                return x.IsEqual(eMax.Distance);
            }
            return true;
        }

        /// <summary> 判断当前点是否在点数组所组成曲线上,点数组值至少有两个点，否则判断点< > 点[0]。</summary>
        public static bool IsInLine(this XYZ pt, params XYZ[] points)
        {
            // Fewer than two points, or a null array, throws rather than returning false.
            if(points == null || points.Length < 2) { throw new ArgumentException("points"); }
            //组成要判断共线的点数组
            var newPoints = new List<XYZ>();
            newPoints.Add(pt);
            newPoints.AddRange(points);

            // The check slides a window of three consecutive points along pt followed by points.
            // Four points give the triples (0,1,2) and (1,2,3), and the loop stops at the first
            // triple that is not collinear.
            for(var i = 0; i < newPoints.Count; i++) {
                var j = i + 2;
                if(j < newPoints.Count) {
                    var p1 = newPoints[i];
                    var p2 = newPoints[i + 1];
                    var p3 = newPoints[i + 2];
                    if(!p1.IsInLine(p2, p3)) { return false; }
                }
            }
            return true;
        }

        /// <summary> Converts the point to point. </summary>
        public static XYZ ConvertToPoint(this XYZ point, XYZ origin)
        {
            // The basis is the identity and only the origin is set, so OfPoint is a plain
            // translation: (1,2,3) with origin (10,0,0) becomes (11,2,3).
            var currTransform = new Transform(Transform.Identity);
            currTransform.BasisX = XYZ.BasisX;
            currTransform.BasisY = XYZ.BasisY;
            currTransform.BasisZ = XYZ.BasisZ;
            currTransform.Origin = origin;
            return currTransform.OfPoint(point);
        }

        /// <summary> 求xy平面上两个向量的矢积 </summary>
        public static double VectorProduct(this XYZ left, XYZ right)
        {
            var leftUV = new UV(left.X, left.Y);
            var rightUV = new UV(right.X, right.Y);
            // Z is dropped before the cross product, so the result is left.X*right.Y -
            // left.Y*right.X. It is positive when right turns counterclockwise from left.
            return leftUV.CrossProduct(rightUV);
        }

        /// <summary> 判断当前点是否在直线或曲线上 </summary>
        public static bool IsOnLine(this XYZ pt, params XYZ[] points)
        { 
            return pt.IsInLine(points);
        }

        /// <summary> 判断当前点是否在直线或曲线上 </summary>
        public static bool IsOnCurve(this XYZ pt, Curve curve)
        {
            // Only Line and Arc are dispatched; any other curve type returns false without being
            // tested.
            if(curve is Line) {
                var line = curve as Line;
                return pt.IsOnLine(line);
            }
            if(curve is Arc) {
                var arc = curve as Arc;
                return pt.IsInArc(arc);
            }
            return false;
        }

        /// <summary> 判断当前点是否在直线上 </summary>
        public static bool IsOnLine(this XYZ pt, Line line)
        {
            return line.IsOnCurve(pt);
        }

        /// <summary> 判断当前点是否在弧上 </summary>
        public static bool IsInArc(this XYZ pt, Curve arc)
        {
            return arc.IsOnCurve(pt);
        }

        /// <summary> 检测点是否存在于点集合中 </summary>
        public static bool ExsitsInlist(this XYZ pt, IList<XYZ> listPoints)
        {
            // A null or empty list returns false instead of throwing.
            if(listPoints == null || listPoints.Count <= 0) { return false; }
            return listPoints.Contains(pt, new XYZEqualComparer());
        }

        /// <summary> 检测点是否存在于点集合中 </summary>
        public static bool ExsitsInlist(this XYZ pt, IList<XYZ> listPoints, double dMin)
        {
            if(listPoints == null || listPoints.Count <= 0) { return false; }
            // dMin is converted with ConvertToAPI before use, so callers pass it in the same units
            // as the other ConvertToAPI inputs and not in internal units.
            dMin = dMin.ConvertToAPI();
            foreach(var item in listPoints) {
                // A point matches either by the tolerant IsEqual or by lying strictly closer than
                // dMin.
                if(pt.IsEqual(item)) { return true; }
                var d = item.FindDistance(pt);
                if(d < dMin) { return true; }
            }
            return false;
        }

        /// <summary> XYZ转换成点 </summary>
        public static System.Drawing.PointF ToSystemPoint(this XYZ p)
        {
            // Z is discarded and both coordinates are narrowed to float.
            return new System.Drawing.PointF((float)p.X, (float)p.Y);
        }

        /// <summary> XYZ转换成二维点坐标UV形式 </summary>
        public static UV ToUV(this XYZ pt)
        {
            return new UV(pt.X, pt.Y);
        }

        /// <summary> 使三维坐标点转为二维坐标点 </summary>
        public static XYZ To2DPoint(this XYZ pt)
        {
            return To2DPoint(pt, XYZOptions.Z);
        }
        public static GeoPointD ToGeometry2d(this XYZ pt)
        {
            return new GeoPointD(pt.X, pt.Y);
        }

        /// <summary> 使三维坐标点转为二维坐标点 </summary>
        public static XYZ To2DPoint(this XYZ pt, XYZOptions optionWhereToZero)
        {
            // Only the selected coordinate is zeroed, and any option other than X or Y zeroes Z.
            switch(optionWhereToZero) {
                case XYZOptions.X:
                    return new XYZ(0, pt.Y, pt.Z);
                case XYZOptions.Y:
                    return new XYZ(pt.X, 0, pt.Z);
                case XYZOptions.Z:
                default:
                    return new XYZ(pt.X, pt.Y, 0);
            }
        }

        /// <summary> 两个三维点按照x、y、z轴方向比较 </summary>
        public static int CompareTo(this XYZ pt1, XYZ pt2, XYZOptions whereToCompare)
        {
            // Both values start at 0, so an option outside X, Y and Z makes the comparison return
            // 0.
            double bX = 0, eX = 0;
            switch(whereToCompare) {
                case XYZOptions.X:
                    bX = pt1.X;
                    eX = pt2.X;
                    break;
                case XYZOptions.Y:
                    bX = pt1.Y;
                    eX = pt2.Y;
                    break;
                case XYZOptions.Z:
                    bX = pt1.Z;
                    eX = pt2.Z;
                    break;
            }
            // Exact double comparison is used here, unlike the tolerant IsEqual in the other
            // overload.
            if(bX == eX) {
                return 0;
            } else if(bX > eX) {
                return 1;
            } else {
                return -1;
            }
        }

        /// <summary> 两个三维点坐标比较 </summary>
        public static int CompareTo(this XYZ first, XYZ second, XYXSequenceOptions optionHowCompare)
        {
            // Points are ordered by Z first, then Y, then X, and only the X step depends on the
            // option. With equal Z and Y and first.X=1, second.X=2, LeftBottomRightTop gives -1
            // and RightBottomLeftTop gives 1.
            if(first.Z.IsEqual(second.Z)) {
                if(first.Y.IsEqual(second.Y)) {
                    if(first.X.IsEqual(second.X)) { return 0; }
                    switch(optionHowCompare) {
                        case XYXSequenceOptions.LeftBottomRightTop:
                            return first.X > second.X ? 1 : -1;
                        case XYXSequenceOptions.RightBottomLeftTop:
                        default:
                            return first.X < second.X ? 1 : -1;
                    }
                } else {
                    return first.Y > second.Y ? 1 : -1;
                }
            } else {
                return first.Z > second.Z ? 1 : -1;
            }
        }

        /// <summary> 求q点围绕中心点p旋转的角度(平面XOY) </summary>
        public static double GetSlopeAngle(this XYZ endPt, XYZ centerPt)
        {
            var v = endPt.Subtract(centerPt);
            // Adding 360 and then taking the modulo wraps any negative value into [0, 360). For
            // example, -90 becomes 270.
            return (v.QuadrantAngle().ToAngle() + 360) % 360;
        }

        /// <summary> 求q点围绕中心点p旋转的弧度(平面XOY) </summary>
        public static double GetSlopeRadian(this XYZ endPt, XYZ centerPt)
        {
            var v = endPt.Subtract(centerPt);
            return v.QuadrantAngle();
        }

        /// <summary> 求向量相对坐标系X轴方向上的象限角(平面XOY) </summary>
        public static double QuadrantAngle(this XYZ vec, XYZ xAxis = null)
        {
            if(xAxis == null) { xAxis = XYZ.BasisX; }
            // AngleOnPlaneTo measures counterclockwise about +Z, so (0,1,0) gives π/2 and (0,-1,0)
            // gives 3π/2 with the default X axis.
            var d = xAxis.AngleOnPlaneTo(vec, XYZ.BasisZ);
            // A result equal to a full turn is folded to 0, so the range seen by callers starts at
            // 0.
            if(d.IsEqual(Math.PI * 2)) { d = 0; }
            return d;
        }

        /// <summary> 求向量相对坐标系X轴方向上的象限象限方位(平面XOY) </summary>
        public static RelationOptions QuadrantOptions(this XYZ vec, XYZ xAxis = null)
        {
            var d = vec.QuadrantAngle(xAxis);
            const double p90Degrees = Math.PI * 0.5;
            const double p180Degrees = Math.PI;
            const double p270Degrees = Math.PI * 1.5;
            const double p360Degrees = Math.PI * 2;
            // Exact axis directions map to the EU, NU, WU and SU values, and the open
            // quarter-turns between them map to I, N, W and S. Anything that matches no test falls
            // through to E.
            if(d.IsEqual(0)) { return RelationOptions.EU; }
            if(d.IsThan(0) && d.IsLess(p90Degrees)) { return RelationOptions.I; }
            if(d.IsEqual(p90Degrees)) { return RelationOptions.NU; }
            if(d.IsThan(p90Degrees) && d.IsLess(p180Degrees)) { return RelationOptions.N; }
            if(d.IsEqual(p180Degrees)) { return RelationOptions.WU; }
            if(d.IsThan(p180Degrees) && d.IsLess(p270Degrees)) { return RelationOptions.W; }
            if(d.IsEqual(p270Degrees)) { return RelationOptions.SU; }
            if(d.IsThan(p270Degrees) && d.IsLess(p360Degrees)) { return RelationOptions.S; }
            return RelationOptions.E;
        }

        /// <summary> 获得两个向量的夹角的弧度(平面XOY) </summary>
        public static double GetAngle(this XYZ Vec1, XYZ Vec2)
        {
            double angle;
            // Both parallel and antiparallel vectors return 0, so opposite vectors do not yield π
            // here.
            if(IsSameDirection(Vec1, Vec2) || IsOppositeDirection(Vec1, Vec2)) {
                angle = 0;
            } else {
                // Measuring about the normalized cross product of the two vectors makes the turn
                // from Vec1 to Vec2 positive, so the result is the unsigned angle between 0 and π.
                // The parallel cases above are excluded because their cross product is zero and
                // cannot be normalized.
                angle = Vec1.AngleOnPlaneTo(Vec2, Vec1.CrossProduct(Vec2).Normalize());
            }
            if(angle.IsEqual(2 * Math.PI)) { angle = 0; }
            return angle;
        }

        /// <summary> 求两个向量的夹角的弧度 </summary>
        public static double GetAngle2(this XYZ Vec1, XYZ Vec2)
        {
            double angle;
            if(Vec1.IsSameDirection(Vec2) || Vec1.IsOppositeDirection(Vec2)) {
                angle = 0;
            } else {
                // Unlike GetAngle, this measures about fixed +Z, so the counterclockwise angle in
                // the XY plane can range up to 2π.
                angle = Vec1.AngleOnPlaneTo(Vec2, XYZ.BasisZ);
            }
            if(angle.IsEqual(2 * Math.PI)) { angle = 0; }
            return angle;
        }

        /// <summary> 已知弧与弦求出弧深（曲线比例值） </summary>
        public static double GetArcBulge(this XYZ ptC, XYZ ptS, XYZ ptE)
        {
            // When the start and end coincide there is no arc, and the bulge is 0.
            if(ptE.Equals(ptS)) return 0;
            var a = ptS - ptC; var b = ptE - ptC;
            var radians = a.AngleOnPlaneTo(b, XYZ.BasisZ);
            // AngleOnPlaneTo returns [0, 2π), and angles beyond π are moved to their negative
            // equivalent so that clockwise sweeps give a negative bulge.
            if(radians < -Math.PI) {
                radians += Math.PI * 2;
            } else if(radians > Math.PI) {
                radians -= Math.PI * 2;
            }
            // The bulge is the tangent of a quarter of the sweep. A quarter circle (π/2) gives
            // about 0.414, a half circle gives 1, and a 3π/2 counterclockwise sweep becomes -π/2
            // and gives about -0.414.
            return Math.Tan(radians * 0.25);
        }

        /// <summary> 创建一个X为0,Y、Z相同的点 </summary>
        public static XYZ NewX(this XYZ p1)
        {
            return NewX(p1, null);
        }
        /// <summary> 创建一个X为0或指定,Y、Z相同的点 </summary>
        public static XYZ NewX(this XYZ p1, double? x)
        {
            // A null value means 0, so NewX(p) and NewX(p, null) both put the point on the YZ
            // plane.
            var newX = x ?? 0;
            var newY = p1.Y;
            var newZ = p1.Z;
            return new XYZ(newX, newY, newZ);
        }
        /// <summary> 创建一个X增加指定的长度Y、Z相同的点 </summary>
        public static XYZ AddX(this XYZ p1, double? x)
        {
            // A null increment adds nothing, so the point is returned unchanged in value.
            var newX = x ?? 0;
            var newY = p1.Y;
            var newZ = p1.Z;
            return new XYZ(p1.X + newX, newY, newZ);
        }
        /// <summary> 创建一个Y为0,X、Z与原始值相同的点 </summary>
        public static XYZ NewY(this XYZ p1)
        {
            return NewY(p1, null);
        }
        /// <summary> 创建一个Y为0或指定值,X、Z与原始值相同的点 </summary>
        public static XYZ NewY(this XYZ p1, double? y)
        {
            var newX = p1.X;
            var newY = y ?? 0;
            var newZ = p1.Z;
            return new XYZ(newX, newY, newZ);
        }
        /// <summary> 创建一个Y增加指定的长度X、Z相同的点 </summary>
        public static XYZ AddY(this XYZ p1, double? y)
        {
            var newX = p1.X;
            var newY = y ?? 0;
            var newZ = p1.Z;
            return new XYZ(newX, p1.Y + newY, newZ);
        }
        /// <summary> 创建一个Z为0,X、Y与原始值相同的点 </summary>
        public static XYZ NewZ(this XYZ p1)
        {
            return NewZ(p1, null);
        }
        /// <summary> 创建一个Z为0或指定值,X、Y与原始值相同的点 </summary>
        public static XYZ NewZ(this XYZ p1, double? z)
        {
            var newX = p1.X;
            var newY = p1.Y;
            var newZ = z ?? 0;
            return new XYZ(newX, newY, newZ);
        }

        /// <summary> 创建一个Z的长度增加的点 </summary>
        public static XYZ AddZ(this XYZ p1, double? z)
        {
            var newX = p1.X;
            var newY = p1.Y;
            var newZ = z ?? 0;
            return new XYZ(newX, newY, p1.Z + newZ);
        }
        /// <summary> 创建一根直线 </summary>
        public static Line NewLine(this XYZ first, XYZ second)
        {
            return PubMethodR.CreateBound(first, second);
        }

        /// <summary> 以一个点创建一个边框 </summary>
        public static Outline NewOutline(this XYZ pt, double dHExt, double dZExtendDown, double dZExtendUp)
        {
            // Only the two vertical extents go through ConvertToAPI; dHExt is added to X and Y as
            // it is passed.
            dZExtendDown = dZExtendDown.ConvertToAPI();
            dZExtendUp = dZExtendUp.ConvertToAPI();
            var outLinemin = new XYZ(pt.X - dHExt, pt.Y - dHExt, pt.Z - dZExtendDown);
            var outLinemax = new XYZ(pt.X + dHExt, pt.Y + dHExt, pt.Z + dZExtendUp);
            return new Outline(outLinemin, outLinemax);
        }

        /// <summary> 与另外的点相同 </summary>
        public static bool IsEqual(this XYZ first, XYZ second)
        {
            var x = first.X.IsEqual(second.X);
            var y = first.Y.IsEqual(second.Y);
            var z = first.Z.IsEqual(second.Z);
            return x && y && z;
        }

        /// <summary> XY坐标是否相同 </summary>
        public static bool IsEqual2(this XYZ first, XYZ second)
        {
            // Z is zeroed on both sides, so points that differ only in height compare equal.
            return NewZ(first).IsEqual(NewZ(second));
        }
        public static bool IsEqual(this XYZ first, XYZ second, XYZOptions whereNotEqual)
        {
            // The named axis is the one ignored; the other two must match. Any option other than X
            // or Y ignores Z.
            switch(whereNotEqual) {
                case XYZOptions.X:
                    return first.Y.IsEqual(second.Y) && first.Z.IsEqual(second.Z);
                case XYZOptions.Y:
                    return first.X.IsEqual(second.X) && first.Z.IsEqual(second.Z);
                case XYZOptions.Z:
                default:
                    return first.X.IsEqual(second.X) && first.Y.IsEqual(second.Y);
            }
        }
        /// <summary> 以该点为起点的直线（两点过近时为 null） </summary>
        public static Line CreateBound(this XYZ start, XYZ end)
        {
            return PubMethodR.CreateBound(start, end);
        }

        /// <summary> 以该点为起点、经过中间点的圆弧 </summary>
        public static Arc NewArc(this XYZ start, XYZ end, XYZ middle)
        {
            return PubMethodR.NewArc(start, end, middle);
        }

        /// <summary> 以该点为圆心的圆弧 </summary>
        public static Arc NewArc(this XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            return PubMethodR.NewArc(center, radius, startAngle, endAngle, xAxis, yAxis);
        }

        /// <summary> 点集中是否已有该点 </summary>
        public static bool ExsitsInlist(this IList<XYZ> listPoints, XYZ pt)
        {
            // Same check as the other ExsitsInlist with the receiver swapped, so it can be called
            // on the list.
            return pt.ExsitsInlist(listPoints);
        }

        /// <summary> 转换为Revit内部单位 </summary>
        public static XYZ ConvertToAPI(this XYZ xyz)
        {
            // Each component is converted separately with the double ConvertToAPI; ConvertFromAPI
            // below reverses it.
            var x = xyz.X.ConvertToAPI();
            var y = xyz.Y.ConvertToAPI();
            var z = xyz.Z.ConvertToAPI();
            return new XYZ(x, y, z);
        }
        /// <summary> 转换为毫米单位 </summary>
        public static XYZ ConvertFromAPI(this XYZ xyz)
        {
            var x = xyz.X.ConvertFromAPI();
            var y = xyz.Y.ConvertFromAPI();
            var z = xyz.Z.ConvertFromAPI();
            return new XYZ(x, y, z);
        }
        /// <summary> 将点坐标保留两位小数 </summary>
        public static XYZ Round(this XYZ xyz)
        {
            return new XYZ(xyz.X.Round(), xyz.Y.Round(), xyz.Z.Round());
        }
        /// <summary> 转换成字符串 </summary>
        public static string ToString(this XYZ xyz, string format)
        {
            // A null or empty format falls back to comma-separated X, Y and Z. Any custom format
            // may use placeholders {0} to {2}.
            if(format == null || format.Length <= 0) {
                format = "{0},{1},{2}";
            }
            return string.Format(format, xyz.X, xyz.Y, xyz.Z);
        }
        /// <summary> XYZ坐标转换成字符串 </summary>
        public static string ToString2(this XYZ xyz)
        {
            var format = "[{0},{1},{2}]";
            return xyz.ToString(format);
        }
        /// <summary> XYZ坐标转换成字符串 </summary>
        public static string ToString2d(this XYZ xyz)
        {
            var format = "[{0}, {1}]";
            // Only X and Y appear, each rounded to two decimals, for example [1.23, 4.57].
            return string.Format(format, Math.Round(xyz.X, 2), Math.Round(xyz.Y, 2));
        }
        /// <summary> 使用变换矩阵转换点 </summary>
        public static XYZ TransformPoint(this XYZ pt, Transform transform)
        {
            // This is the same arithmetic as Transform.OfPoint: each coordinate scales its basis
            // column and the origin is added. With identity bases and origin (1,2,3), the point
            // (1,1,1) becomes (2,3,4).
            var a = pt.X; var b = pt.Y; var c = pt.Z;
            var basis0 = transform.get_Basis(0);
            var basis1 = transform.get_Basis(1);
            var basis2 = transform.get_Basis(2);
            var origin = transform.Origin;

            var x = (a * basis0.X) + (b * basis1.X) + (c * basis2.X) + origin.X;
            var y = (a * basis0.Y) + (b * basis1.Y) + (c * basis2.Y) + origin.Y;
            var z = (a * basis0.Z) + (b * basis1.Z) + (c * basis2.Z) + origin.Z;

            return new XYZ(x, y, z);
        }

        /// <summary> 以 pt 为原点向 direction 方向前进 offset 距离获得的新点 </summary>
        public static XYZ OffsetPoint(this XYZ pt, XYZ direction, double offset)
        {
            // Normalizing first makes offset a true distance whatever the length of direction.
            var v = direction.Normalize();
            var v2 = v.Multiply(offset);
            return pt.Add(v2);
        }

        /// <summary> 取给定俩点中间点 </summary>
        public static XYZ MiddlePoint(this XYZ first, XYZ second)
        {
            var x = (first.X + second.X) / 2;
            var y = (first.Y + second.Y) / 2;
            var z = (first.Z + second.Z) / 2;
            return new XYZ(x, y, z);
        }

        /// <summary> 求两个点的距离 </summary>
        public static double FindDistance(this XYZ first, XYZ second)
        {
            return first.DistanceTo(second);
        }

        /// <summary> 求两个XY坐标点的距离 </summary>
        public static double FindDistance2(this XYZ first, XYZ second)
        {
            // Both Z values are dropped, so this is the horizontal distance in the XY plane.
            return NewZ(first).FindDistance(NewZ(second));
        }

        /// <summary> 求两个点的方向 </summary>
        public static XYZ FindDirection(this XYZ first, XYZ second)
        {
            // The vector points from first toward second and has unit length.
            return second.Subtract(first).Normalize();
        }

        /// <summary> 测点是否在圆内 </summary>
        public static bool PointInCircle(this XYZ pt, List<Curve> curveList)
        {
            // The input must be exactly two curves, both arcs, that close into a loop; any other
            // input returns false.
            if(curveList.Count != 2) { return false; }
            var arc1 = curveList[0].GetArc();
            var arc2 = curveList[1].GetArc();
            if(arc1 == null || arc2 == null) { return false; }
            var loop = CurveLoop.Create(curveList);
            if(loop.IsOpen()) { return false; }

            //圆心
            var center = arc1.StartPoint().MiddlePoint(arc1.EndPoint());
            //半径
            var r = arc1.StartPoint().FindDistance2(arc1.EndPoint()) / 2;
            // The test is strict, so a point exactly on the circle counts as outside.
            if(pt.FindDistance2(center).IsLess(r)) { return true; }
            return false;
        }

        /// <summary> 判断某点是否在封闭的Line中 射线法 只判断X,Y </summary>
        public static bool PointInPoly(this XYZ pt, List<Curve> curveList)
        {
            // The unbound line through pt runs in both directions, so crossings to the right of pt
            // are filtered out below to leave a ray toward -X.
            var line = PubMethodR.CreateUnbound(pt, new XYZ(-1, 0, 0));
            var pNum = 0;

            // The overall highest and lowest vertex Y values are collected so that crossings at
            // those extremes can be skipped.
            List<double> dList = new List<double>();
            curveList.ForEach(p => {
                dList.Add(p.StartPoint().Y); dList.Add(p.EndPoint().Y);
            });
            foreach(var c in curveList) {
                // Horizontal edges are skipped because they run along the ray and never cross it.
                if(c.StartPoint().Y.IsEqual(c.EndPoint().Y)) { continue; }
                if(!c.IsIntersection(line)) { continue; }
                var pt1 = c.GetIntersections(line)[0];
                if(pt1.X > pt.X) { continue; }
                var ptY = Math.Min(c.StartPoint().Y, c.EndPoint().Y);
                var ptY2 = Math.Max(c.StartPoint().Y, c.EndPoint().Y);
                if(pt1.Y.IsEqual(dList.Max())) { continue; }
                if(pt1.Y.IsEqual(dList.Min())) { continue; }
                // A crossing at an edge's lower endpoint is skipped, so a vertex shared by two
                // edges is counted once.
                if(pt1.Y == ptY) { continue; }
                pNum++;
            }
            // An odd number of crossings means the point is inside; an even number, including
            // zero, means it is outside.
            if(pNum % 2 == 0) { return false; }
            return true;
        }

        /// <summary> 判读点是否在封闭的 曲线集合中 共线也按失败 </summary>
        public static bool PointInPolygon2(this XYZ pt, IList<Curve> listProfile)
        {
            try {
                var listPoints = new List<XYZ>();
                //将正确的值赋给listPoints集合
                foreach(var item in listProfile) {
                    var s = item.StartPoint();
                    var e = item.EndPoint();
                    if(!s.ExsitsInlist(listPoints)) { listPoints.Add(s); }
                    if(!e.ExsitsInlist(listPoints)) { listPoints.Add(e); }
                }
                //*共线情况标准判断
                double angle = 0;
                XYZ axis = null;
                var n = listPoints.Count;
                for(int i = 0; i < n; i++) {
                    var pbegin = listPoints[i];
                    var pend = listPoints[(i + 1) % n];
                    var v1 = pbegin - pt; var v2 = pend - pt;
                    var l1 = v1.GetLength(); var l2 = v2.GetLength();
                    // A zero length means pt sits on a vertex, and that returns true at once.
                    if((l1 * l2).IsEqual(0)) { return true; }
                    var co = v1.DotProduct(v2) / (l1 * l2);
                    // The angles between successive vertex vectors, signed by their turn about the
                    // outline's plane, add up to ±2π when the point is enclosed.
                    var cross = v1.CrossProduct(v2);
                    if(axis == null && !cross.GetLength().IsEqual(0)) { axis = cross; }
                    // The first non-zero cross product fixes the reference normal, and each later
                    // Acos angle is signed by its turn relative to it. For a unit square and pt
                    // (0.5,0.5), four π/2 steps of the same sign sum to 2π.
                    angle += (axis == null ? 0 : Math.Sign(cross.DotProduct(axis))) * Math.Acos(co);
                }
                return Math.Abs(angle).IsEqual(2 * Math.PI);
            } catch {
                return false;
            }
        }

        /// <summary> 判读点是否在封闭的 曲线集合中 共线也按成功 </summary>
        public static bool PointInPolygon(this XYZ pt, IList<Curve> listProfile)
        {
            try {
                // The containment test is left entirely to TopologyPolygon; any exception it
                // throws is reported as false.
                TopologyPolygon tp = new TopologyPolygon(listProfile);
                return tp.Contains(pt);
            } catch {
                return false;
            }
        }

        //*********************************************旋转变换***********************************************

        /// <summary> 绕着一点(XOY)平面上将一点逆时针旋转一个角度 </summary>
        public static XYZ PointRotate(this XYZ pt, double angle, XYZ origin)
        {
            //将原始坐标转为相对坐标
            var v1 = new XYZ(pt.X - origin.X, pt.Y - origin.Y, pt.Z - origin.Z);
            // The rotation is about +Z. OfVector applies only the rotation part of a transform, so
            // origin does not shift the relative vector; adding origin back restores absolute
            // coordinates.
            v1 = v1.VectorRotate(angle, origin);//调用相对变换方法
            return origin + v1;//返回绝对坐标
        }
        /// <summary> 将一点绕着指定的轴旋转指定的度数 </summary>
        public static XYZ PointRotate(this XYZ pt, double angle, XYZ origin, XYZ axis)
        {
            //获取变换矩阵
            var trans = PubMethodR.CreateRotation(origin, axis, angle);
            //获取转换之后的坐标点
            return trans.OfPoint(pt);
        }

        /// <summary> 旋转相对方向 </summary>
        public static XYZ VectorRotate(this XYZ vec, double angle)
        {
            // The overloads differ only by argument order: (angle) uses the world origin and +Z,
            // (axis, angle) uses the world origin, and (angle, origin) uses +Z.
            return vec.VectorRotate(angle, XYZ.Zero);
        }
        /// <summary> 旋转相对方向 </summary>
        public static XYZ VectorRotate(this XYZ vec, XYZ axis, double angle)
        {
            return vec.VectorRotate(XYZ.Zero, axis, angle);
        }
        /// <summary> 旋转相对方向 </summary>
        public static XYZ VectorRotate(this XYZ vec, double angle, XYZ origin)
        {
            return vec.VectorRotate(origin, XYZ.BasisZ, angle);
        }
        /// <summary> 旋转相对方向 </summary>
        public static XYZ VectorRotate(this XYZ vec, XYZ origin, XYZ axis, double angle)
        {
            //获取变换矩阵
            var trans = PubMethodR.CreateRotation(origin, axis, angle);
            //获取转换之后的坐标为向量
            return trans.OfVector(vec);
        }

        /// <summary> 得到逆向量。 </summary>
        public static XYZ Revert(this XYZ vec)
        {
            return -vec;
        }

        /// <summary> 检查两个向量是否互为垂直 </summary>
        public static bool IsVertical(this XYZ vec1, XYZ vec2)
        {
            var d = vec1.DotProduct(vec2);
            return d.IsEqual(0);
        }
        /// <summary> 检查两个向量是否平行 </summary>
        public static bool IsParallel(this XYZ vec1, XYZ vec2)
        {
            // Both vectors are normalized, so their lengths do not matter; antiparallel vectors
            // also count as parallel.
            return vec1.Normalize().IsEqual(vec2.Normalize()) || vec1.Normalize().IsEqual(vec2.Normalize().Revert());
        }
        /// <summary> 检查两个向量是否相同方向 </summary>
        public static bool IsSameDirection(this XYZ firstVec, XYZ secondVec)
        {
            var vector1 = firstVec.Normalize();
            var vector2 = secondVec.Normalize();
            var dot = vector1.DotProduct(vector2);
            // A dot product of the unit vectors equal to 1 means the same direction, and -1
            // (below) means opposite directions.
            return dot.IsEqual(1);
        }
        /// <summary> 检查两个向量是否相反方向 </summary>
        public static bool IsOppositeDirection(this XYZ firstVec, XYZ secondVec)
        {
            var vector1 = firstVec.Normalize();
            var vector2 = secondVec.Normalize();
            var dot = vector1.DotProduct(vector2);
            return dot.IsEqual(-1);
        }

        /// <summary> 三位向量转换为线 </summary>
        public static Line VectorToLine(this XYZ vec, XYZ pt, double d, bool blnMid = false)
        {
            // vec is not normalized, so the length is d times the length of vec. With a unit vec
            // and d=5, the mid form runs from pt-5vec to pt+5vec, 10 long, and the other form runs
            // from pt to pt+5vec.
            if(blnMid) {
                return PubMethodR.CreateBound(pt - vec * d, pt + vec * d);
            } else {
                return PubMethodR.CreateBound(pt, pt + vec * d);
            }
        }

        /// <summary> 三位向量转换为线 </summary>
        public static Line VectorToLine(this XYZ vec, XYZ pt)
        {
            // The result is unbound and extends both ways through pt.
            return PubMethodR.CreateUnbound(pt, vec);
        }

        /// <summary> 通过方向点创建直线 </summary>
        public static Line PointToLine(this XYZ pt, XYZ vec, double d, bool blnMid = false)
        {
            // This only swaps the receiver so the call can start from the point.
            return vec.VectorToLine(pt, d, blnMid);
        }

        /// <summary> 通过方向点创建直线 </summary>
        public static Line PointToLine(this XYZ pt, XYZ vec)
        {
            return vec.VectorToLine(pt);
        }

        /// <summary> 在视图的正交方向建两个十字线 </summary>
        public static List<DetailCurve> GetCorssLine(this XYZ pt)
        {
            // The crosshair follows the active view's right and up directions, so it stays aligned
            // with the screen in any view.
            var wd = ExternalDataWrapper.Current;
            var v1 = wd.ActiveView.RightDirection;
            var v2 = wd.ActiveView.UpDirection;
            var v3 = wd.ActiveView.ViewDirection;
            var datas = new List<DetailCurve>();
            // 1000 goes through ConvertToAPI and is used as a half-length with the mid form, so
            // each line is 2000 in those input units and centered on pt.
            var d = 1000d.ConvertToAPI();
            // Creating detail curves modifies the document, so Revit requires an open transaction
            // around this call.
            var l = v1.VectorToLine(pt, d, true); var c = wd.Doc.Create.NewDetailCurve(wd.ActiveView, l);
            c.SetLineStyle(SysLineStyles.OST_LinesHiddenLines);
            datas.Add(c);

            l = v2.VectorToLine(pt, d, true); c = wd.Doc.Create.NewDetailCurve(wd.ActiveView, l);
            c.SetLineStyle(SysLineStyles.OST_LinesHiddenLines);
            datas.Add(c);

            // The document is regenerated so the new curves show before they are returned.
            wd.Doc.Regenerate();
            return datas;
        }

        //****************************绘制追踪线******************************
        public static List<DetailCurve> NewTraceLine(this XYZ first, XYZ second)
        {
            var datas = new List<DetailCurve>();
            var wd = ExternalDataWrapper.Current;
            // One detail curve joins the two points in the active view with the hidden-lines
            // style, and the document is regenerated as in GetCorssLine.
            var l1 = PubMethodR.CreateBound(first, second); var c1 = wd.Doc.Create.NewDetailCurve(wd.ActiveView, l1);
            c1.SetLineStyle(SysLineStyles.OST_LinesHiddenLines);
            datas.Add(c1);
            wd.Doc.Regenerate();
            return datas;
        }
    }
}
