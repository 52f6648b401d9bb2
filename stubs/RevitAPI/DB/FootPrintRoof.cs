// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A roof made from a footprint; each footprint line may define a slope.</summary>
    public class FootPrintRoof : RoofBase
    {
        internal CurveArray Footprint { get; set; }

        /// <summary>The footprint's sketch lines, as the creation returned them.</summary>
        internal ModelCurveArray SketchLines { get; set; }

        /// <summary>The footprint loops as model curves.</summary>
        public ModelCurveArrArray GetProfiles()
        {
            var profiles = new ModelCurveArrArray();
            profiles.Append(SketchLines);
            return profiles;
        }

        /// <summary>The footprint's points.</summary>
        internal override List<XYZ> GetExtentPoints()
        {
            return Footprint == null ? base.GetExtentPoints() : Footprint.Cast<Curve>().SelectMany(c => c.Tessellate()).ToList();
        }

        private readonly Dictionary<ModelCurve, double> slopes = new Dictionary<ModelCurve, double>();

        private Solid solid;
        private string solidKey;
        private double solidVolume;

        /// <summary>
        /// The given geometry, else the roof's solid (see Shape). It is made again only when its
        /// height, thickness or slopes change, so that an edge or face picked on it is one of those
        /// it gives later.
        /// </summary>
        internal override IEnumerable<GeometryObject> GetGeometryObjects()
        {
            IEnumerable<GeometryObject> given = base.GetGeometryObjects();
            if (given.Any() || !Shape()) { return given; }
            return new[] { solid };
        }

        /// <summary>Stand-in only: the volume of the roof's solid, as the host computes it; 0 when it has none.</summary>
        internal double ComputedVolume { get { return Shape() ? solidVolume : 0; } }

        /// <summary>
        /// Makes the roof's solid when it has none for its present height, thickness and slopes: a
        /// flat roof its footprint from its base up by its type's thickness; a sloped one rises
        /// from its base at each slope-defining line, the lowest of these slopes at each point, by
        /// the thickness square to the slope (see SlopedSolid). False when it has no footprint or its
        /// type no layers.
        /// </summary>
        private bool Shape()
        {
            CompoundStructure structure = RoofType == null ? null : RoofType.GetCompoundStructure();
            if (Footprint == null || structure == null) { return false; }
            var level = Document.GetElement(LevelId) as Level;
            Parameter offset = get_Parameter(BuiltInParameter.ROOF_LEVEL_OFFSET_PARAM);
            double bottom = (level == null ? 0 : level.Elevation) + (offset == null ? 0 : offset.AsDouble()), thick = structure.GetWidth();
            string key = bottom + "|" + thick + "|" + string.Join(",", SketchLines.Cast<ModelCurve>().Select(l => get_DefinesSlope(l) ? get_SlopeAngle(l).ToString("R") : "-"));
            if (solid != null && solidKey == key) { return true; }
            solid = (Solid)Owned(slopes.Count == 0 ? Solid.CreatePrism(Footprint.Cast<Curve>(), bottom, bottom + thick) : SlopedSolid(bottom, thick, out solidVolume));
            if (slopes.Count == 0) { solidVolume = solid.Volume; }
            solidKey = key;
            return true;
        }

        /// <summary>
        /// A sloped roof's solid over its footprint (its sketch lines head to tail): under each
        /// part of the footprint where one slope-defining line's plane is the lowest, a flat
        /// underside face rising from that line at the base height, and above it a top face by the
        /// thickness square to the slope higher; a vertical face on each footprint side (a gable on
        /// a side that defines no slope). Neighbouring faces share their edges. An underside face
        /// takes the normal of its slope's surface, that of the top face above it, as the host
        /// gives them; the other faces face out. The volume is that between the top and underside.
        /// </summary>
        private Solid SlopedSolid(double bottom, double thick, out double volume)
        {
            var corners = new List<XYZ>();
            var rises = new List<double>();
            XYZ end = null;
            foreach (ModelCurve line in SketchLines)
            {
                IList<XYZ> points = line.GeometryCurve.Tessellate();
                if (end != null && end.DistanceTo(points[0]) > end.DistanceTo(points.Last())) { points = points.Reverse().ToList(); }
                end = points.Last();
                foreach (XYZ p in points.Take(points.Count - 1))
                {
                    corners.Add(new XYZ(p.X, p.Y, 0));
                    rises.Add(get_DefinesSlope(line) ? get_SlopeAngle(line) : double.NaN);
                }
            }
            int n = corners.Count;
            if (AreaOf(corners) < 0)
            {
                corners.Reverse();
                rises = Enumerable.Range(0, n).Select(j => rises[(2 * n - 2 - j) % n]).ToList();
            }
            Func<int, XYZ> along = k => (corners[(k + 1) % n] - corners[k]).Normalize();
            Func<int, XYZ> inward = k => new XYZ(-along(k).Y, along(k).X, 0);
            Func<int, XYZ, double> under = (k, p) => rises[k] * (p - corners[k]).DotProduct(inward(k));
            Func<int, XYZ, double> over = (k, p) => under(k, p) + thick * Math.Sqrt(1 + rises[k] * rises[k]);
            List<int> sloped = Enumerable.Range(0, n).Where(k => !double.IsNaN(rises[k])).ToList();
            Func<Func<int, XYZ, double>, Dictionary<int, List<XYZ>>> cells = height => sloped.ToDictionary(k => k, k => sloped.Where(j => j != k)
                .Aggregate(corners, (cell, j) => Clip(cell, p => height(k, p) - height(j, p), j < k))).Where(c => c.Value.Count > 2).ToDictionary(c => c.Key, c => c.Value);
            Dictionary<int, List<XYZ>> lower = cells(under), upper = cells(over);
            volume = upper.Sum(c => AreaOf(c.Value) * over(c.Key, Centroid(c.Value))) - lower.Sum(c => AreaOf(c.Value) * under(c.Key, Centroid(c.Value)));

            var edges = new Dictionary<string, Edge>();
            Func<IList<XYZ>, EdgeArrayArray> loop = points =>
            {
                var array = new EdgeArray();
                for (int i = 0; i < points.Count; i++)
                {
                    XYZ a = points[i], b = points[(i + 1) % points.Count];
                    string key = string.Join("|", new[] { a, b }.Select(p => Math.Round(p.X, 6) + "," + Math.Round(p.Y, 6) + "," + Math.Round(p.Z, 6)).OrderBy(k => k));
                    Edge edge;
                    if (!edges.TryGetValue(key, out edge)) { edges[key] = edge = new Edge(Line.CreateBound(a, b)); }
                    array.Append(edge);
                }
                var loops = new EdgeArrayArray();
                loops.Append(array);
                return loops;
            };
            var faces = new List<Face>();
            foreach (var part in new[] { new { Cells = lower, Height = under }, new { Cells = upper, Height = over } })
            {
                foreach (KeyValuePair<int, List<XYZ>> cell in part.Cells)
                {
                    int k = cell.Key;
                    Func<XYZ, XYZ> lift = p => new XYZ(p.X, p.Y, bottom + part.Height(k, p));
                    faces.Add(new PlanarFace(lift(corners[k]), along(k), inward(k) + XYZ.BasisZ * rises[k], loop(cell.Value.Select(lift).ToList())));
                }
            }
            Func<Func<int, XYZ, double>, XYZ, double> least = (height, p) => sloped.Min(j => height(j, p));
            for (int k = 0; k < n; k++)
            {
                XYZ start = corners[k];
                double length = corners[(k + 1) % n].DistanceTo(start);
                Func<Dictionary<int, List<XYZ>>, List<XYZ>> onSide = parts => parts.Values.SelectMany(c => c)
                    .Where(p => Math.Abs((p - start).DotProduct(inward(k))) < 1e-6 && (p - start).DotProduct(along(k)) > -1e-6 && (p - start).DotProduct(along(k)) < length + 1e-6)
                    .OrderBy(p => (p - start).DotProduct(along(k))).Aggregate(new List<XYZ>(), (list, p) => { if (list.Count == 0 || list.Last().DistanceTo(p) > 1e-6) { list.Add(p); } return list; });
                List<XYZ> outline = onSide(lower).Select(p => new XYZ(p.X, p.Y, bottom + least(under, p)))
                    .Concat(onSide(upper).Select(p => new XYZ(p.X, p.Y, bottom + least(over, p))).Reverse()).ToList();
                faces.Add(new PlanarFace(outline[0], along(k), XYZ.BasisZ, loop(outline)));
            }
            return new Solid(faces);
        }

        /// <summary>The part of the flat polygon where the linear function is at most 0 (below 0 when strict, so that of two equal planes one alone takes the part).</summary>
        private static List<XYZ> Clip(List<XYZ> polygon, Func<XYZ, double> value, bool strict)
        {
            var result = new List<XYZ>();
            Func<double, bool> inside = v => strict ? v < -1e-9 : v <= 1e-9;
            for (int i = 0; i < polygon.Count; i++)
            {
                XYZ a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                double va = value(a), vb = value(b);
                if (inside(va)) { result.Add(a); }
                if (inside(va) != inside(vb) && Math.Abs(va - vb) > 1e-12) { result.Add(a + (b - a) * (va / (va - vb))); }
            }
            return result.Where((p, i) => p.DistanceTo(result[(i + 1) % result.Count]) > 1e-9).ToList();
        }

        /// <summary>The signed area of the flat polygon, positive when counterclockwise.</summary>
        private static double AreaOf(IList<XYZ> polygon)
        {
            double twice = 0;
            for (int i = 0; i < polygon.Count; i++) { twice += polygon[i].X * polygon[(i + 1) % polygon.Count].Y - polygon[(i + 1) % polygon.Count].X * polygon[i].Y; }
            return twice / 2;
        }

        private static XYZ Centroid(IList<XYZ> polygon)
        {
            double x = 0, y = 0, area = AreaOf(polygon);
            for (int i = 0; i < polygon.Count; i++)
            {
                XYZ a = polygon[i], b = polygon[(i + 1) % polygon.Count];
                double cross = a.X * b.Y - b.X * a.Y;
                x += (a.X + b.X) * cross;
                y += (a.Y + b.Y) * cross;
            }
            return new XYZ(x / (6 * area), y / (6 * area), 0);
        }

        /// <summary>Whether the footprint line gives the roof a slope.</summary>
        public bool get_DefinesSlope(ModelCurve profileCurve) { return slopes.ContainsKey(profileCurve); }

        public void set_DefinesSlope(ModelCurve profileCurve, bool value)
        {
            bool had = slopes.ContainsKey(profileCurve);
            double old = had ? slopes[profileCurve] : 0;
            Record(() => { if (had) { slopes[profileCurve] = old; } else { slopes.Remove(profileCurve); } });
            if (!value) { slopes.Remove(profileCurve); }
            else if (!had) { slopes[profileCurve] = 0; }
        }

        /// <summary>The slope (rise over run) of a slope-defining footprint line; 0 for the others.</summary>
        public double get_SlopeAngle(ModelCurve profileCurve)
        {
            double slope;
            return slopes.TryGetValue(profileCurve, out slope) ? slope : 0;
        }

        public void set_SlopeAngle(ModelCurve profileCurve, double value)
        {
            if (!slopes.ContainsKey(profileCurve)) { throw new Autodesk.Revit.Exceptions.InvalidOperationException("The curve does not define a slope."); }
            double old = slopes[profileCurve];
            Record(() => slopes[profileCurve] = old);
            slopes[profileCurve] = value;
        }
    }
}
