// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A bounded surface, given by its edge loops (outer loop first).</summary>
    public abstract class Face : GeometryObject
    {
        protected Face(EdgeArrayArray edgeLoops)
        {
            EdgeLoops = edgeLoops;
            foreach (EdgeArray loop in edgeLoops)
            {
                foreach (Edge edge in loop) { edge.faces[edge.faces[0] == null ? 0 : 1] = this; }
            }
        }

        public EdgeArrayArray EdgeLoops { get; private set; }

        /// <summary>Stand-in only: adds an inner loop (a hole) to the face.</summary>
        internal void AddLoop(EdgeArray loop)
        {
            EdgeLoops.Append(loop);
            foreach (Edge edge in loop) { edge.faces[edge.faces[0] == null ? 0 : 1] = this; }
        }

        public Reference Reference { get { return Owner == null ? null : new Reference(Owner, null, this); } }

        /// <summary>The area, from the triangles of the face.</summary>
        public double Area
        {
            get
            {
                IList<XYZ> v = Triangulate().Vertices;
                double area = 0;
                for (int i = 0; i + 2 < v.Count; i += 3) { area += (v[i + 1] - v[i]).CrossProduct(v[i + 2] - v[i]).GetLength() / 2; }
                return area - InnerLoopArea();
            }
        }

        /// <summary>The point at (u, v) on the surface.</summary>
        public abstract XYZ Evaluate(UV parameters);

        /// <summary>The (u, v) of a point on the surface.</summary>
        internal abstract UV Parameters(XYZ point);

        /// <summary>The nearest point of the face's surface, or null when it falls outside the face's (u, v) extent.</summary>
        public IntersectionResult Project(XYZ point)
        {
            UV uv = Parameters(point);
            BoundingBoxUV box = GetBoundingBox();
            if (uv.U < box.Min.U - Curve.Tolerance || uv.U > box.Max.U + Curve.Tolerance
                || uv.V < box.Min.V - Curve.Tolerance || uv.V > box.Max.V + Curve.Tolerance) { return null; }
            XYZ onFace = Evaluate(uv);
            return new IntersectionResult(onFace, uv, onFace.DistanceTo(point));
        }

        /// <summary>The unit normal at (u, v): the cross product of the surface's directions along u and v there.</summary>
        public XYZ ComputeNormal(UV parameters)
        {
            const double step = 1e-3;
            XYZ at = Evaluate(parameters);
            XYZ alongU = Evaluate(new UV(parameters.U + step, parameters.V)) - at;
            XYZ alongV = Evaluate(new UV(parameters.U, parameters.V + step)) - at;
            return alongU.CrossProduct(alongV).Normalize();
        }

        public BoundingBoxUV GetBoundingBox()
        {
            List<UV> uvs = OuterPoints().Select(Parameters).ToList();
            return new BoundingBoxUV(uvs.Min(p => p.U), uvs.Min(p => p.V), uvs.Max(p => p.U), uvs.Max(p => p.V));
        }

        /// <summary>Triangles fanned from the first point of the outer loop, three vertices each.</summary>
        public Mesh Triangulate()
        {
            List<XYZ> points = OuterPoints();
            var vertices = new List<XYZ>();
            for (int i = 1; i + 1 < points.Count; i++) { vertices.AddRange(new[] { points[0], points[i], points[i + 1] }); }
            return new Mesh(vertices);
        }

        /// <summary>The outer loop as points, without repeats.</summary>
        internal List<XYZ> OuterPoints()
        {
            return LoopPoints(EdgeLoops.IsEmpty ? new EdgeArray() : EdgeLoops[0]);
        }

        private static List<XYZ> LoopPoints(EdgeArray loop)
        {
            var points = new List<XYZ>();
            foreach (Edge edge in loop)
            {
                foreach (XYZ p in edge.Tessellate())
                {
                    if (!points.Any(q => q.DistanceTo(p) < Curve.Tolerance)) { points.Add(p); }
                }
            }
            return points;
        }

        private double InnerLoopArea()
        {
            double area = 0;
            foreach (EdgeArray loop in EdgeLoops.Skip(1))
            {
                List<XYZ> points = LoopPoints(loop);
                for (int i = 1; i + 1 < points.Count; i++) { area += (points[i] - points[0]).CrossProduct(points[i + 1] - points[0]).GetLength() / 2; }
            }
            return area;
        }

        internal override void SetOwner(Element owner)
        {
            base.SetOwner(owner);
            foreach (EdgeArray loop in EdgeLoops) { foreach (Edge edge in loop) { edge.SetOwner(owner); } }
        }

        internal override IEnumerable<XYZ> GetPoints() { return OuterPoints(); }

        internal static EdgeArrayArray TransformedLoops(EdgeArrayArray loops, Transform transform)
        {
            var result = new EdgeArrayArray();
            foreach (EdgeArray loop in loops)
            {
                var moved = new EdgeArray();
                foreach (Edge edge in loop) { moved.Append((Edge)edge.Transformed(transform)); }
                result.Append(moved);
            }
            return result;
        }
    }
}
