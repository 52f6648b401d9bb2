// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>One triangle of a mesh.</summary>
    public class MeshTriangle
    {
        private readonly XYZ[] vertices;

        internal MeshTriangle(XYZ a, XYZ b, XYZ c)
        {
            vertices = new[] { a, b, c };
        }

        /// <summary>The vertex 0, 1 or 2.</summary>
        public XYZ get_Vertex(int index) { return vertices[index]; }
    }
}
