// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    /// <summary>
    /// Not a host type: finds the closed regions that bounding lines enclose in plan, for placing
    /// rooms. The lines (flattened to Z 0) are split where they meet or cross, and each face of
    /// the plan graph is walked keeping it on the left; the faces walked anticlockwise are the
    /// enclosed regions. Arcs take part as the chord between their ends.
    /// </summary>
    internal static class RoomRegions
    {
        private const double Tolerance = 1e-6;

        internal class Piece
        {
            public XYZ Start;
            public XYZ End;
            public Curve Curve;
            public Element Element;
        }

        /// <summary>The enclosed regions, each a loop of pieces of the bounding curves.</summary>
        public static List<List<Piece>> Find(IEnumerable<KeyValuePair<Curve, Element>> bounding)
        {
            List<Piece> pieces = Split(bounding.Select(b => new Piece
            {
                Curve = b.Key,
                Element = b.Value,
                Start = Flat(b.Key.GetEndPoint(0)),
                End = Flat(b.Key.GetEndPoint(1)),
            }).Where(p => p.Start.DistanceTo(p.End) > Tolerance).ToList());

            // Half-edges leaving each point, sorted anticlockwise by direction.
            var outgoing = new Dictionary<string, List<Tuple<Piece, bool>>>();
            foreach (Piece piece in pieces)
            {
                Out(outgoing, piece.Start).Add(Tuple.Create(piece, true));
                Out(outgoing, piece.End).Add(Tuple.Create(piece, false));
            }
            foreach (var list in outgoing.Values)
            {
                list.Sort((a, b) => Angle(a).CompareTo(Angle(b)));
            }

            var used = new HashSet<Tuple<Piece, bool>>();
            var regions = new List<List<Piece>>();
            foreach (var first in outgoing.Values.SelectMany(l => l).ToList())
            {
                if (used.Contains(first)) { continue; }
                var face = new List<Tuple<Piece, bool>>();
                var edge = first;
                while (edge != null && used.Add(edge))
                {
                    face.Add(edge);
                    XYZ to = edge.Item2 ? edge.Item1.End : edge.Item1.Start;
                    List<Tuple<Piece, bool>> list = outgoing[Key(to)];
                    int back = list.FindIndex(e => e.Item1 == edge.Item1 && e.Item2 != edge.Item2);
                    edge = list[(back - 1 + list.Count) % list.Count];
                }
                // A piece walked both ways in one face sticks into it and bounds nothing.
                List<Piece> loop = face.Where(e => !face.Any(o => o.Item1 == e.Item1 && o.Item2 != e.Item2))
                    .Select(e => e.Item2 ? e.Item1 : Reversed(e.Item1)).ToList();
                if (loop.Count > 2 && SignedArea(loop) > Tolerance) { regions.Add(loop); }
            }
            return regions;
        }

        /// <summary>The signed plan area of a loop (positive when anticlockwise).</summary>
        public static double SignedArea(List<Piece> loop)
        {
            double sum = 0;
            foreach (Piece piece in loop) { sum += piece.Start.X * piece.End.Y - piece.End.X * piece.Start.Y; }
            return sum / 2;
        }

        /// <summary>A point inside the loop: its centroid, or else a point just inside its first piece.</summary>
        public static XYZ InnerPoint(List<Piece> loop)
        {
            double area = SignedArea(loop), cx = 0, cy = 0;
            foreach (Piece p in loop)
            {
                double cross = p.Start.X * p.End.Y - p.End.X * p.Start.Y;
                cx += (p.Start.X + p.End.X) * cross;
                cy += (p.Start.Y + p.End.Y) * cross;
            }
            var centroid = new XYZ(cx / (6 * area), cy / (6 * area), 0);
            if (Contains(loop, centroid)) { return centroid; }
            Piece first = loop[0];
            XYZ direction = (first.End - first.Start).Normalize();
            return (first.Start + first.End) / 2 + new XYZ(-direction.Y, direction.X, 0) * 0.01;
        }

        public static bool Contains(List<Piece> loop, XYZ point)
        {
            bool inside = false;
            foreach (Piece p in loop)
            {
                XYZ a = p.Start, b = p.End;
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>Splits the straight pieces where other pieces end on them or cross them.</summary>
        private static List<Piece> Split(List<Piece> pieces)
        {
            var result = new List<Piece>();
            foreach (Piece piece in pieces)
            {
                if (!(piece.Curve is Line)) { result.Add(piece); continue; }
                XYZ d = piece.End - piece.Start;
                double length = d.GetLength();
                var cuts = new List<double>();
                foreach (Piece other in pieces.Where(o => o != piece))
                {
                    XYZ e = other.End - other.Start;
                    double denominator = d.X * e.Y - d.Y * e.X;
                    if (Math.Abs(denominator) < Tolerance) { continue; }
                    XYZ w = other.Start - piece.Start;
                    double t = (w.X * e.Y - w.Y * e.X) / denominator;
                    double u = (w.X * d.Y - w.Y * d.X) / denominator;
                    if (t * length > Tolerance && (1 - t) * length > Tolerance && u > -Tolerance && u < 1 + Tolerance) { cuts.Add(t); }
                }
                XYZ from = piece.Start;
                foreach (double t in cuts.Distinct().OrderBy(t => t))
                {
                    XYZ at = piece.Start + d * t;
                    result.Add(new Piece { Start = from, End = at, Curve = Line.CreateBound(from, at), Element = piece.Element });
                    from = at;
                }
                result.Add(new Piece { Start = from, End = piece.End, Curve = cuts.Count == 0 ? piece.Curve : Line.CreateBound(from, piece.End), Element = piece.Element });
            }
            return result;
        }

        private static Piece Reversed(Piece piece)
        {
            Curve curve = piece.Curve is Line ? Line.CreateBound(piece.End, piece.Start) : piece.Curve;
            return new Piece { Start = piece.End, End = piece.Start, Curve = curve, Element = piece.Element };
        }

        private static XYZ Flat(XYZ point) { return new XYZ(point.X, point.Y, 0); }

        private static string Key(XYZ point) { return Math.Round(point.X, 5) + "," + Math.Round(point.Y, 5); }

        private static List<Tuple<Piece, bool>> Out(Dictionary<string, List<Tuple<Piece, bool>>> outgoing, XYZ point)
        {
            List<Tuple<Piece, bool>> list;
            if (!outgoing.TryGetValue(Key(point), out list)) { outgoing[Key(point)] = list = new List<Tuple<Piece, bool>>(); }
            return list;
        }

        private static double Angle(Tuple<Piece, bool> edge)
        {
            XYZ from = edge.Item2 ? edge.Item1.Start : edge.Item1.End;
            XYZ to = edge.Item2 ? edge.Item1.End : edge.Item1.Start;
            return Math.Atan2(to.Y - from.Y, to.X - from.X);
        }
    }
}
