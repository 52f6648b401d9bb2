// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Stand-in only: the read-only parameters the host computes for walls, floors, columns,
    /// beams, windows, roofs, roof types and gutters, worked out whenever they are read from the
    /// element's location, shape, type's sizes and levels (openings and joins left aside).
    /// </summary>
    internal static class HostQuantities
    {
        /// <summary>Gives the element the built-in parameter, read-only, its value computed on each read.</summary>
        internal static void Add(Element element, BuiltInParameter id, Func<Element, double> compute)
        {
            Parameter parameter = element.AddParameter(id, 0.0);
            parameter.computed = compute;
            parameter.IsReadOnly = true;
        }

        /// <summary>A wall's length along its location line, its area (length by height, one face) and its volume (area by width).</summary>
        internal static void AddWall(Wall wall)
        {
            Add(wall, BuiltInParameter.CURVE_ELEM_LENGTH, LengthOf);
            Add(wall, BuiltInParameter.HOST_AREA_COMPUTED, w => LengthOf(w) * WallHeight((Wall)w));
            Add(wall, BuiltInParameter.HOST_VOLUME_COMPUTED, w => LengthOf(w) * WallHeight((Wall)w) * ((Wall)w).Width);
        }

        /// <summary>A floor's area inside its profile, its type's thickness and their product.</summary>
        internal static void AddFloor(Floor floor)
        {
            Add(floor, BuiltInParameter.HOST_AREA_COMPUTED, f => AreaOf(((Floor)f).Profile));
            Add(floor, BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM, FloorThickness);
            Add(floor, BuiltInParameter.HOST_VOLUME_COMPUTED, f => AreaOf(((Floor)f).Profile) * FloorThickness(f));
        }

        /// <summary>A column's volume: its type's section from its base to its top.</summary>
        internal static void AddColumn(FamilyInstance column)
        {
            Add(column, BuiltInParameter.HOST_VOLUME_COMPUTED, c => SectionOf((FamilyInstance)c) * ColumnHeight(c));
        }

        /// <summary>A beam's length along its location line and its volume (its type's section along it).</summary>
        internal static void AddBeam(FamilyInstance beam)
        {
            Add(beam, BuiltInParameter.STRUCTURAL_SEGMENT_LENGTH, LengthOf);
            Add(beam, BuiltInParameter.HOST_VOLUME_COMPUTED, b => SectionOf((FamilyInstance)b) * LengthOf(b));
        }

        /// <summary>A window's area: its width by its height (宽度 and 高度, else the width and height of its type).</summary>
        internal static void AddWindow(FamilyInstance window)
        {
            Add(window, BuiltInParameter.HOST_AREA_COMPUTED, w =>
            {
                double width, height;
                ((FamilyInstance)w).GetOpeningSize(out width, out height);
                return width * height;
            });
        }

        /// <summary>A roof type's thickness: that of its layers.</summary>
        internal static void AddRoofType(RoofType type)
        {
            Add(type, BuiltInParameter.ROOF_ATTR_THICKNESS_PARAM, t => { CompoundStructure structure = ((RoofType)t).GetCompoundStructure(); return structure == null ? 0 : structure.GetWidth(); });
        }

        /// <summary>A footprint roof's volume, that of its solid.</summary>
        internal static void AddRoof(FootPrintRoof roof)
        {
            Add(roof, BuiltInParameter.HOST_VOLUME_COMPUTED, r => ((FootPrintRoof)r).ComputedVolume);
        }

        /// <summary>A gutter's length: that of the edges it runs along.</summary>
        internal static void AddGutter(Architecture.Gutter gutter)
        {
            Add(gutter, BuiltInParameter.CURVE_ELEM_LENGTH, g => ((Architecture.Gutter)g).segments.Select(r => r.GeometryObject).OfType<Edge>().Sum(e => e.AsCurve().Length));
        }

        private static double LengthOf(Element element)
        {
            var location = element.Location as LocationCurve;
            return location == null || !location.Curve.IsBound ? 0 : location.Curve.Length;
        }

        private static double WallHeight(Wall wall)
        {
            double bottom, top;
            wall.GetBaseAndTop(out bottom, out top);
            return top - bottom;
        }

        private static double FloorThickness(Element floor)
        {
            FloorType type = ((Floor)floor).FloorType;
            CompoundStructure structure = type == null ? null : type.GetCompoundStructure();
            return structure == null ? 0 : structure.GetWidth();
        }

        private static double ColumnHeight(Element column)
        {
            double bottom, top;
            ((FamilyInstance)column).GetBaseAndTop(out bottom, out top);
            return top - bottom;
        }

        /// <summary>The section of the instance's type: width by depth (b or B or 宽度, by h or H or 深度), else a circle of diameter d or D.</summary>
        private static double SectionOf(FamilyInstance instance)
        {
            FamilySymbol symbol = instance.Symbol;
            if (symbol == null) { return 0; }
            Func<string[], double> size = names => names.Select(n => symbol.get_Parameter(n)).Where(p => p != null).Select(p => p.AsDouble()).FirstOrDefault();
            double width = size(new[] { "b", "B", "宽度" }), depth = size(new[] { "h", "H", "深度" });
            if (width > 0 && depth > 0) { return width * depth; }
            double diameter = size(new[] { "d", "D" });
            return Math.PI * diameter * diameter / 4;
        }

        /// <summary>The area the closed profile encloses: its curves, each as its points, joined head to tail.</summary>
        private static double AreaOf(CurveArray profile)
        {
            if (profile == null) { return 0; }
            var points = new List<XYZ>();
            foreach (Curve curve in profile)
            {
                List<XYZ> run = curve.Tessellate().ToList();
                if (points.Count > 0 && run.Count > 0 && points[points.Count - 1].DistanceTo(run[0]) > points[points.Count - 1].DistanceTo(run[run.Count - 1])) { run.Reverse(); }
                points.AddRange(run);
            }
            double twice = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ a = points[i], b = points[(i + 1) % points.Count];
                twice += a.X * b.Y - b.X * a.Y;
            }
            return Math.Abs(twice) / 2;
        }
    }
}
