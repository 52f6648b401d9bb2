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
        /// 轮廓的各边沿其上的墙或梁（符合过滤器的；过滤器为 null 时任一墙或梁）向轮廓内移半个构件宽，
        /// 相邻直线交于角点，得构件内侧的轮廓，高度为 elevation；没有边移动时为 null
        /// </summary>
        public static CurveArray GetInterCurves(ExternalDataWrapper wrapper, List<Curve> loop, ElementFilter filter, double elevation)
        {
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
