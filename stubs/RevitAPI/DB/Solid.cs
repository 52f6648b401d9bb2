// Part of the plain stand-in of the host's API, written from the project's callers.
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
    }
}
