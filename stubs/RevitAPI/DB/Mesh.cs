// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Triangles, three vertices each.</summary>
    public class Mesh : GeometryObject
    {
        internal Mesh(IList<XYZ> vertices)
        {
            Vertices = vertices;
        }

        public IList<XYZ> Vertices { get; private set; }

        internal override IEnumerable<XYZ> GetPoints() { return Vertices; }

        internal override GeometryObject Transformed(Transform transform)
        {
            return new Mesh(Vertices.Select(transform.OfPoint).ToList());
        }
    

        /// <summary>The count of triangles (three vertices each).</summary>
        public int NumTriangles { get { return Vertices.Count / 3; } }

        /// <summary>The triangle at the index.</summary>
        public MeshTriangle get_Triangle(int index)
        {
            return new MeshTriangle(Vertices[3 * index], Vertices[3 * index + 1], Vertices[3 * index + 2]);
        }
}
}
