// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A closed body given by its faces; its edges are those of the faces' loops.</summary>
    public class Solid : GeometryObject
    {
        /// <summary>Stand-in only: a solid bounded by the faces.</summary>
        public Solid(IEnumerable<Face> faces)
        {
            Faces = new FaceArray();
            foreach (Face face in faces) { Faces.Append(face); }
        }

        public FaceArray Faces { get; private set; }

        public EdgeArray Edges
        {
            get
            {
                var edges = new EdgeArray();
                foreach (Face face in Faces)
                {
                    foreach (EdgeArray loop in face.EdgeLoops) { foreach (Edge edge in loop) { edges.Insert(edge); } }
                }
                return edges;
            }
        }

        internal override void SetOwner(Element owner)
        {
            base.SetOwner(owner);
            foreach (Face face in Faces) { face.SetOwner(owner); }
        }

        internal override IEnumerable<XYZ> GetPoints() { return Faces.SelectMany(f => f.GetPoints()); }

        internal override GeometryObject Transformed(Transform transform)
        {
            return new Solid(Faces.Select(f => (Face)f.Transformed(transform)));
        }

        /// <summary>
        /// The volume enclosed by the planar faces: a third of the sum of each face's area times
        /// the distance of its plane from the origin along its normal.
        /// </summary>
        public double Volume
        {
            get
            {
                double sum = Faces.OfType<PlanarFace>().Sum(f => f.Origin.DotProduct(f.Normal) * f.Area);
                return System.Math.Abs(sum) / 3;
            }
        }

        /// <summary>
        /// Stand-in only: the prism of a closed loop of horizontal lines and arcs (in any order and
        /// direction) from the height bottom up to top: a bottom and a top face, and a flat side
        /// face on each line and a cylindrical one on each arc, all facing out, neighbours sharing
        /// their edges. The host's walls, floors, columns and beams are such prisms.
        /// </summary>
        internal static Solid CreatePrism(IEnumerable<Curve> loop, double bottom, double top)
        {
            List<Curve> curves = Chain(loop.ToList());
            List<XYZ> points = curves.SelectMany(c => c.Tessellate().Take(c.Tessellate().Count - 1)).ToList();
            double area = 0;
            for (int i = 0; i < points.Count; i++) { area += points[i].X * points[(i + 1) % points.Count].Y - points[(i + 1) % points.Count].X * points[i].Y; }
            if (area < 0) { curves = curves.Select(Reversed).Reverse().ToList(); }
            List<Edge> lower = curves.Select(c => new Edge(AtHeight(c, bottom))).ToList();
            List<Edge> upper = curves.Select(c => new Edge(AtHeight(c, top))).ToList();
            List<Edge> risers = lower.Select(e => e.AsCurve().GetEndPoint(0)).Select(p => new Edge(Line.CreateBound(p, new XYZ(p.X, p.Y, top)))).ToList();
            var faces = new List<Face>
            {
                new PlanarFace(lower[0].AsCurve().GetEndPoint(0), XYZ.BasisY, XYZ.BasisX, Loops(lower)),
                new PlanarFace(upper[0].AsCurve().GetEndPoint(0), XYZ.BasisX, XYZ.BasisY, Loops(upper)),
            };
            for (int i = 0; i < curves.Count; i++)
            {
                EdgeArrayArray loops = Loops(new[] { lower[i], risers[(i + 1) % curves.Count], upper[i], risers[i] });
                Curve curve = lower[i].AsCurve();
                var arc = curve as Arc;
                faces.Add(arc == null
                    ? (Face)new PlanarFace(curve.GetEndPoint(0), curve.GetEndPoint(1) - curve.GetEndPoint(0), XYZ.BasisZ, loops)
                    : new CylindricalFace(arc.Center, XYZ.BasisZ, arc.XDirection, arc.Radius, loops));
            }
            return new Solid(faces);
        }

        /// <summary>
        /// Stand-in only: the prism of a flat outline (its corners counterclockwise seen from the
        /// side the vector points to) swept along the vector: an end face at each end and a flat
        /// side face on each edge, all facing out. A straight member of a section is such a prism.
        /// </summary>
        internal static Solid Extrude(IList<XYZ> outline, XYZ vector)
        {
            Func<int, XYZ> at = i => outline[i % outline.Count];
            List<Edge> start = outline.Select((p, i) => new Edge(Line.CreateBound(p, at(i + 1)))).ToList();
            List<Edge> end = outline.Select((p, i) => new Edge(Line.CreateBound(p + vector, at(i + 1) + vector))).ToList();
            List<Edge> along = outline.Select(p => new Edge(Line.CreateBound(p, p + vector))).ToList();
            XYZ u = at(1) - at(0), w = vector.CrossProduct(u);
            var faces = new List<Face> { new PlanarFace(at(0), w, u, Loops(start)), new PlanarFace(at(0) + vector, u, w, Loops(end)) };
            for (int i = 0; i < outline.Count; i++)
            {
                faces.Add(new PlanarFace(at(i), at(i + 1) - at(i), vector, Loops(new[] { start[i], along[(i + 1) % outline.Count], end[i], along[i] })));
            }
            return new Solid(faces);
        }

        /// <summary>Stand-in only: the closed loop round the horizontal line or arc, halfWidth to each side of it.</summary>
        internal static List<Curve> Band(Curve axis, double halfWidth)
        {
            Func<double, double, XYZ> at = (t, side) =>
            {
                XYZ p = axis.Evaluate(t, true);
                var arc = axis as Arc;
                XYZ across = arc != null ? (p - arc.Center).Normalize() : ((Line)axis).Direction.CrossProduct(XYZ.BasisZ).Normalize();
                return p + across * (side * halfWidth);
            };
            Func<double, Curve> along = side => axis is Arc ? (Curve)Arc.Create(at(0, side), at(1, side), at(0.5, side)) : Line.CreateBound(at(0, side), at(1, side));
            return new List<Curve> { along(1), Line.CreateBound(at(1, 1), at(1, -1)), Reversed(along(-1)), Line.CreateBound(at(0, -1), at(0, 1)) };
        }

        /// <summary>The curves put head to tail (turned where needed); as given when they do not close up so.</summary>
        private static List<Curve> Chain(List<Curve> curves)
        {
            const double tolerance = 1e-3;
            var rest = new List<Curve>(curves);
            var chain = new List<Curve> { rest[0] };
            rest.RemoveAt(0);
            while (rest.Count > 0)
            {
                XYZ end = chain.Last().GetEndPoint(1);
                Func<XYZ, bool> meets = p => Math.Abs(p.X - end.X) < tolerance && Math.Abs(p.Y - end.Y) < tolerance;
                int next = rest.FindIndex(c => meets(c.GetEndPoint(0)) || meets(c.GetEndPoint(1)));
                if (next < 0) { return curves; }
                chain.Add(meets(rest[next].GetEndPoint(0)) ? rest[next] : Reversed(rest[next]));
                rest.RemoveAt(next);
            }
            return chain;
        }

        private static Curve Reversed(Curve curve)
        {
            XYZ p0 = curve.GetEndPoint(0), p1 = curve.GetEndPoint(1);
            return curve is Arc ? (Curve)Arc.Create(p1, p0, curve.Evaluate(0.5, true)) : Line.CreateBound(p1, p0);
        }

        private static Curve AtHeight(Curve curve, double z)
        {
            return curve.CreateTransformed(Transform.CreateTranslation(new XYZ(0, 0, z - curve.GetEndPoint(0).Z)));
        }

        private static EdgeArrayArray Loops(IEnumerable<Edge> edges)
        {
            var loop = new EdgeArray();
            foreach (Edge edge in edges) { loop.Append(edge); }
            var loops = new EdgeArrayArray();
            loops.Append(loop);
            return loops;
        }
    }
}
