using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 曲线数组扩展
    /// </summary>
    public static class CurveArrayExtend
    {
        /// <summary> 转换为曲线数组 </summary>
        public static CurveArray ToCurveArray(this IEnumerable<Curve> curves)
        {
            CurveArray array = new CurveArray();
            foreach (Curve curve in curves)
            {
                array.Append(curve);
            }
            return array;
        }

        /// <summary> 转换为曲线列表 </summary>
        public static List<Curve> ToList(this CurveArray array)
        {
            return array.Cast<Curve>().ToList();
        }

        /// <summary> 四条首尾相接的直线，相邻两边互相垂直 </summary>
        public static bool IsRectangular(this CurveArray array)
        {
            List<Line> lines = array.Cast<Curve>().OfType<Line>().ToList();
            if (array.Size != 4 || lines.Count != 4)
            {
                return false;
            }
            for (int i = 0; i < 4; i++)
            {
                Line line = lines[i], next = lines[(i + 1) % 4];
                if (!line.GetEndPoint(1).IsAlmostEqualTo(next.GetEndPoint(0)) || System.Math.Abs(line.Direction.DotProduct(next.Direction)) > 1e-6)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary> 各曲线起点的平均点（矩形时为中心） </summary>
        public static XYZ MiddlePoint(this CurveArray array)
        {
            List<Curve> curves = array.Cast<Curve>().ToList();
            XYZ sum = XYZ.Zero;
            curves.ForEach(c => sum += c.GetEndPoint(0));
            return curves.Count == 0 ? null : sum / curves.Count;
        }

        /// <summary> 每条曲线移到高度 dZ </summary>
        public static CurveArray NewZ(this CurveArray array, double dZ)
        {
            return array.Cast<Curve>().Select(c => c.NewZ(dZ)).ToCurveArray();
        }

        /// <summary> 每条曲线移到高度 0 </summary>
        public static CurveArray NewZ(this CurveArray array)
        {
            return array.NewZ(0);
        }

        /// <summary>
        /// 闭合轮廓整体向外偏移 offset：各边外移，相邻直线延至新的交点；圆弧沿半径外移
        /// </summary>
        public static CurveArray OffsetCurvies(this CurveArray array, double offset)
        {
            List<Curve> curves = array.Cast<Curve>().ToList();
            if (offset == 0 || curves.Count < 3)
            {
                return curves.ToCurveArray();
            }
            // The loop's turning sense (signed area in plan) tells which side of each edge is
            // outside: the right for a counter-clockwise loop.
            List<XYZ> points = curves.SelectMany(c => c.Tessellate().Take(c.Tessellate().Count - 1)).ToList();
            double area = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ p = points[i], q = points[(i + 1) % points.Count];
                area += p.X * q.Y - q.X * p.Y;
            }
            List<Curve> moved = new List<Curve>();
            foreach (Curve curve in curves)
            {
                XYZ tangent = (curve.Evaluate(0.5, true) - curve.Evaluate(0.49, true)).Normalize();
                XYZ left = XYZ.BasisZ.CrossProduct(tangent);
                moved.Add(curve.Offset(curve.Evaluate(0.5, true) + (area >= 0 ? -left : left), offset));
            }
            List<Curve> result = new List<Curve>();
            for (int i = 0; i < moved.Count; i++)
            {
                Line line = moved[i] as Line;
                XYZ start = line == null ? null : Corner(moved[(i - 1 + moved.Count) % moved.Count] as Line, line);
                XYZ end = line == null ? null : Corner(line, moved[(i + 1) % moved.Count] as Line);
                result.Add(start == null || end == null ? moved[i] : PubMethodR.CreateBound(start, end));
            }
            return result.ToCurveArray();
        }

        /// <summary> 两直线（延长后）在平面上的交点，取第一条直线的高度；平行或不是直线时为 null </summary>
        private static XYZ Corner(Line a, Line b)
        {
            if (a == null || b == null)
            {
                return null;
            }
            XYZ p = a.GetEndPoint(0), d = a.GetEndPoint(1) - p;
            XYZ q = b.GetEndPoint(0), e = b.GetEndPoint(1) - q;
            double denominator = d.X * e.Y - d.Y * e.X;
            if (System.Math.Abs(denominator) < 1e-9)
            {
                return null;
            }
            double t = ((q.X - p.X) * e.Y - (q.Y - p.Y) * e.X) / denominator;
            return new XYZ(p.X + d.X * t, p.Y + d.Y * t, p.Z);
        }

        /// <summary> 在视图（为 null 时为当前视图）中按曲线画详图线 </summary>
        public static List<DetailCurve> DrawDetailLines(this CurveArray array, View view = null)
        {
            ExternalDataWrapper wrapper = ExternalDataWrapper.Current;
            View drawView = view ?? wrapper.ActiveView;
            return array.Cast<Curve>().Select(c => wrapper.DocCreater.NewDetailCurve(drawView, c)).ToList();
        }

        /// <summary> 每条曲线沿 Z 平移 dZ </summary>
        public static CurveArray AddZ(this CurveArray array, double dZ)
        {
            return array.Cast<Curve>().Select(c => c.AddZ(dZ)).ToCurveArray();
        }

        /// <summary> 两数组的曲线一一相同（与顺序无关） </summary>
        public static bool IsEqual(this CurveArray array1, CurveArray array2)
        {
            List<Curve> curves2 = array2.Cast<Curve>().ToList();
            if (array1.Size != curves2.Count)
            {
                return false;
            }
            foreach (Curve curve in array1)
            {
                int index = curves2.FindIndex(c => c.IsEqual(curve));
                if (index < 0)
                {
                    return false;
                }
                curves2.RemoveAt(index);
            }
            return true;
        }

        /// <summary> 距该点最近的曲线，数组为空时为 null </summary>
        public static Curve GetNearCurve(this CurveArray array, XYZ pt)
        {
            return array.Cast<Curve>().OrderBy(c => c.Distance(pt)).FirstOrDefault();
        }

        /// <summary> 把共线且相连或重叠的直线合并为一条 </summary>
        public static CurveArray CombinOnLineCurves(this CurveArray array)
        {
            List<Curve> curves = array.Cast<Curve>().ToList();
            bool merged = true;
            while (merged)
            {
                merged = false;
                for (int i = 0; i < curves.Count && !merged; i++)
                {
                    for (int j = i + 1; j < curves.Count && !merged; j++)
                    {
                        Line line1 = curves[i] as Line, line2 = curves[j] as Line;
                        Line combined = line1 == null || line2 == null ? null : line1.CombineLine(line2);
                        if (combined != null)
                        {
                            curves[i] = combined;
                            curves.RemoveAt(j);
                            merged = true;
                        }
                    }
                }
            }
            return curves.ToCurveArray();
        }

        /// <summary> 两数组的曲线在平面上一一相同（与顺序和高度无关） </summary>
        public static bool IsEqual2(this CurveArray array1, CurveArray array2)
        {
            return array1.Cast<Curve>().Select(c => c.NewZ()).ToCurveArray().IsEqual(array2.Cast<Curve>().Select(c => c.NewZ()).ToCurveArray());
        }

        /// <summary> 索引 start 至 end（含两端）的曲线 </summary>
        public static CurveArray Region(this CurveArray array, int start, int end)
        {
            return array.Cast<Curve>().Skip(start).Take(end - start + 1).ToCurveArray();
        }

        /// <summary>
        /// 闭合轮廓中索引 start 至 end 的各边向轮廓内偏移 offset；相邻的直线偏移后相交于角点，
        /// 首尾两条直线延至其前后未偏移的边
        /// </summary>
        public static List<Curve> GetInnerOffset(this CurveArray array, int start, int end, double offset)
        {
            List<Curve> curves = array.Cast<Curve>().ToList();
            // The loop's turning sense (signed area in plan) tells which side of each edge is
            // inside: the left for a counter-clockwise loop.
            List<XYZ> points = curves.SelectMany(c => c.Tessellate().Take(c.Tessellate().Count - 1)).ToList();
            double area = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ p = points[i], q = points[(i + 1) % points.Count];
                area += p.X * q.Y - q.X * p.Y;
            }
            List<Curve> result = new List<Curve>();
            for (int i = start; i <= end; i++)
            {
                Curve curve = curves[i];
                XYZ tangent = (curve.Evaluate(0.5, true) - curve.Evaluate(0.49, true)).Normalize();
                XYZ left = XYZ.BasisZ.CrossProduct(tangent);
                XYZ inside = curve.Evaluate(0.5, true) + (area >= 0 ? left : -left);
                result.Add(curve.Offset(inside, offset));
            }
            for (int i = 0; i < result.Count; i++)
            {
                Line line = result[i] as Line;
                if (line == null)
                {
                    continue;
                }
                Line before = (i == 0 ? curves[(start - 1 + curves.Count) % curves.Count] : result[i - 1]) as Line;
                Line after = (i == result.Count - 1 ? curves[(end + 1) % curves.Count] : result[i + 1]) as Line;
                XYZ p0 = before == null ? null : PlanIntersection(line, before);
                XYZ p1 = after == null ? null : PlanIntersection(line, after);
                result[i] = Line.CreateBound(p0 ?? line.GetEndPoint(0), p1 ?? line.GetEndPoint(1));
            }
            return result;
        }

        /// <summary> 两直线（无限长）在直线 line 高度处的平面交点，平行时为 null </summary>
        private static XYZ PlanIntersection(Line line, Line other)
        {
            XYZ p = line.GetEndPoint(0), d = line.GetEndPoint(1) - p;
            XYZ q = other.GetEndPoint(0), e = other.GetEndPoint(1) - q;
            double cross = d.X * e.Y - d.Y * e.X;
            if (System.Math.Abs(cross) < 1e-9)
            {
                return null;
            }
            double t = ((q.X - p.X) * e.Y - (q.Y - p.Y) * e.X) / cross;
            return p + d * t;
        }
    }
}
