// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A work plane.</summary>
    public class SketchPlane : Element
    {
        private Plane plane;

        public static SketchPlane Create(Document document, Plane plane)
        {
            return document.AddElement(new SketchPlane { plane = plane });
        }

        public Plane GetPlane() { return plane; }
    }
}
