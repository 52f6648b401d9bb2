// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// What a pick or a geometry query points at: an element, and possibly a point, face or
    /// edge on it.
    /// </summary>
    public class Reference
    {
        public Reference(Element element)
        {
            ElementId = element.Id;
        }

        /// <summary>Stand-in only: a reference to a point, face or edge of the element (any may be null).</summary>
        public Reference(Element element, XYZ globalPoint, GeometryObject geometryObject) : this(element)
        {
            GlobalPoint = globalPoint;
            GeometryObject = geometryObject;
        }

        public ElementId ElementId { get; private set; }

        /// <summary>The picked point, for a point pick; null otherwise.</summary>
        public XYZ GlobalPoint { get; private set; }

        internal GeometryObject GeometryObject { get; private set; }
    }
}
