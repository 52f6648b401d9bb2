// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>An edge of a solid or face: a curve between (up to) two faces.</summary>
    public class Edge : GeometryObject
    {
        private readonly Curve curve;
        internal readonly Face[] faces = new Face[2];

        /// <summary>Stand-in only: an edge along the curve.</summary>
        public Edge(Curve curve)
        {
            this.curve = curve;
        }

        public Curve AsCurve() { return curve; }

        public IList<XYZ> Tessellate() { return curve.Tessellate(); }

        /// <summary>Face 0 or 1 beside the edge; null when there is none.</summary>
        public Face get_Face(int index) { return faces[index]; }

        public Reference Reference { get { return Owner == null ? null : new Reference(Owner, null, this); } }

        internal override IEnumerable<XYZ> GetPoints() { return curve.Tessellate(); }

        internal override GeometryObject Transformed(Transform transform) { return new Edge(curve.CreateTransformed(transform)); }
    }
}
