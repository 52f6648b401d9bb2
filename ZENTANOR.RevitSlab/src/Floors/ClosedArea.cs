using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab
{
    /// <summary>
    /// 封闭区域：板边界构件（墙、梁、轴网、参照平面）的定位线，及沿边界构件内侧的板轮廓
    /// </summary>
    public static class ClosedArea
    {
        /// <summary>
        /// 构件的定位线（移到高度 0），短于 minLength（毫米）的不用
        /// </summary>
        public static List<Curve> GetElementCurves(ExternalDataWrapper wrapper, List<Element> elements, double minLength = 0)
        {
            List<Curve> curves = new List<Curve>();
            foreach (Element element in elements)
            {
                Curve curve = null;
                if (element is ReferencePlane)
                {
                    curve = (element as ReferencePlane).GetLine();
                }
                else if (element is Grid || element.Location is LocationCurve)
                {
                    curve = element.GetCurve();
                }
                if (curve != null && curve.Length.ConvertFromAPI() >= minLength)
                {
                    curves.Add(curve.NewZ(0));
                }
            }
            return curves;
        }

        /// <summary>
        /// 每条线两端各延长 length（毫米）
        /// </summary>
        public static List<Curve> ExtendLength(this List<Curve> curves, double length)
        {
            return curves.Select(c => c.ExtendLengthMm(length)).ToList();
        }

        /// <summary>
        /// 轮廓的各边沿其上符合过滤器的墙或梁向轮廓内移半个构件宽，相邻直线交于角点，得构件内侧的轮廓，
        /// 高度为 elevation；没有边移动时为 null。过滤器为 null 时（柱切割楼板）轮廓扣去跨其边的柱截面
        /// </summary>
        public static CurveArray GetInterCurves(ExternalDataWrapper wrapper, List<Curve> loop, ElementFilter filter, double elevation)
        {
            if (filter == null)
            {
                return CutByColumns(wrapper, loop, elevation);
            }
            List<Element> elements = new FilteredElementCollector(wrapper.Doc).WhereElementIsNotElementType()
                .Where(e => (e is Wall || e is FamilyInstance) && e.Location is LocationCurve && (filter == null || filter.PassesFilter(e))).ToList();
            List<Curve> edges = loop.Select(c => c.NewZ(0)).ToList();
            double area = 0;
            foreach (Curve edge in edges)
            {
                XYZ p = edge.GetEndPoint(0), q = edge.GetEndPoint(1);
                area += p.X * q.Y - q.X * p.Y;
            }
            bool moved = false;
            List<Curve> result = new List<Curve>();
            foreach (Curve edge in edges)
            {
                double half = elements.Where(e => LiesAlong(e.GetCurve().NewZ(0), edge)).Select(e => Width(e) / 2).DefaultIfEmpty(0).Max();
                if (half <= 0)
                {
                    result.Add(edge);
                    continue;
                }
                moved = true;
                XYZ tangent = (edge.Evaluate(0.5, true) - edge.Evaluate(0.49, true)).Normalize();
                XYZ left = XYZ.BasisZ.CrossProduct(tangent);
                result.Add(edge.Offset(edge.Evaluate(0.5, true) + (area >= 0 ? left : -left), half));
            }
            if (!moved)
            {
                return null;
            }
            // Neighbouring lines are cut or lengthened to meet at their crossing.
            for (int i = 0; i < result.Count; i++)
            {
                Line line = result[i] as Line;
                Line next = result[(i + 1) % result.Count] as Line;
                XYZ corner = line == null || next == null ? null : Crossing(line, next);
                if (corner != null)
                {
                    result[i] = Line.CreateBound(result[i].GetEndPoint(0), corner);
                    result[(i + 1) % result.Count] = Line.CreateBound(corner, next.GetEndPoint(1));
                }
            }
            return result.Select(c => c.NewZ(elevation)).ToCurveArray();
        }

        /// <summary>
        /// 轮廓（直线段）扣去立于或伸到 elevation 的柱的截面（其包围盒的矩形）：截面跨过轮廓边处，轮廓沿截面在轮廓内的边绕过；
        /// 没有截面跨过轮廓边时为 null
        /// </summary>
        private static CurveArray CutByColumns(ExternalDataWrapper wrapper, List<Curve> loop, double elevation)
        {
            List<XYZ> outline = loop.Select(c => c.GetEndPoint(0).NewZ()).ToList();
            bool cut = false;
            foreach (FamilyInstance column in new FilteredElementCollector(wrapper.Doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(c => c.IsAllColumn()))
            {
                BoundingBoxXYZ box = column.get_BoundingBox(null);
                if (box == null || box.Min.Z > elevation + 1e-6 || box.Max.Z < elevation - 1e-6)
                {
                    continue;
                }
                List<XYZ> result = Cut(outline, box.Min, box.Max);
                cut |= result != null;
                outline = result ?? outline;
            }
            return cut ? Enumerable.Range(0, outline.Count).Select(i => (Curve)Line.CreateBound(outline[i].NewZ(elevation), outline[(i + 1) % outline.Count].NewZ(elevation))).ToCurveArray() : null;
        }

        /// <summary>
        /// 轮廓扣去矩形（min、max 为其对角）：从矩形外的一点起逆时针走轮廓，在矩形外的点留下，进入矩形处到离开处之间沿矩形边顺时针经其角点；
        /// 轮廓不跨矩形边时为 null
        /// </summary>
        private static List<XYZ> Cut(List<XYZ> outline, XYZ min, XYZ max)
        {
            Func<XYZ, bool> inside = p => p.X > min.X + 1e-9 && p.X < max.X - 1e-9 && p.Y > min.Y + 1e-9 && p.Y < max.Y - 1e-9;
            XYZ[] corners = { new XYZ(min.X, min.Y, 0), new XYZ(max.X, min.Y, 0), new XYZ(max.X, max.Y, 0), new XYZ(min.X, max.Y, 0) };
            double area = Enumerable.Range(0, outline.Count).Sum(i => outline[i].X * outline[(i + 1) % outline.Count].Y - outline[(i + 1) % outline.Count].X * outline[i].Y);
            List<XYZ> points = area < 0 ? Enumerable.Reverse(outline).ToList() : outline;
            int start = points.FindIndex(p => !inside(p));
            if (start < 0)
            {
                return null;
            }
            List<XYZ> result = new List<XYZ>();
            int entered = -1, crossings = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ p = points[(start + i) % points.Count], q = points[(start + i + 1) % points.Count];
                if (!inside(p))
                {
                    result.Add(p);
                }
                foreach (var hit in Enumerable.Range(0, 4).Select(k => new { k, t = Crossing(p, q, corners[k], corners[(k + 1) % 4]) }).Where(h => h.t != null).OrderBy(h => h.t))
                {
                    for (int k = entered; entered >= 0 && k != hit.k; k = (k + 3) % 4)
                    {
                        result.Add(corners[k]);
                    }
                    result.Add(p + (q - p) * hit.t.Value);
                    entered = entered < 0 ? hit.k : -1;
                    crossings++;
                }
            }
            return crossings > 0 ? result : null;
        }

        /// <summary>
        /// 线段 pq 与 ab 的交点在 pq 上的参数（不含 p），不相交时为 null
        /// </summary>
        private static double? Crossing(XYZ p, XYZ q, XYZ a, XYZ b)
        {
            XYZ d = q - p, e = b - a;
            double cross = d.X * e.Y - d.Y * e.X;
            if (Math.Abs(cross) < 1e-9)
            {
                return null;
            }
            double t = ((a.X - p.X) * e.Y - (a.Y - p.Y) * e.X) / cross, s = ((a.X - p.X) * d.Y - (a.Y - p.Y) * d.X) / cross;
            return t > 1e-9 && t <= 1 + 1e-9 && s >= -1e-9 && s <= 1 + 1e-9 ? t : (double?)null;
        }

        /// <summary>
        /// 墙宽，或梁族类型的截面宽 b
        /// </summary>
        private static double Width(Element element)
        {
            if (element is Wall)
            {
                return (element as Wall).Width;
            }
            FamilySymbol symbol = (element as FamilyInstance).Symbol;
            return symbol == null ? 0 : symbol.GetParameterDouble("b");
        }

        /// <summary>
        /// 构件定位线与轮廓边共线且盖住边的中点
        /// </summary>
        private static bool LiesAlong(Curve curve, Curve edge)
        {
            XYZ middle = edge.Evaluate(0.5, true);
            if (curve.Distance(middle) > 1e-6)
            {
                return false;
            }
            if (curve is Line && edge is Line)
            {
                return Math.Abs(Math.Abs((curve as Line).Direction.DotProduct((edge as Line).Direction)) - 1) < 1e-6;
            }
            return true;
        }

        private static XYZ Crossing(Line line, Line other)
        {
            XYZ p = line.GetEndPoint(0), d = line.GetEndPoint(1) - p;
            XYZ q = other.GetEndPoint(0), e = other.GetEndPoint(1) - q;
            double cross = d.X * e.Y - d.Y * e.X;
            if (Math.Abs(cross) < 1e-9)
            {
                return null;
            }
            double t = ((q.X - p.X) * e.Y - (q.Y - p.Y) * e.X) / cross;
            return p + d * t;
        }
    }
}
