// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A piece of a room's or an area's boundary and the element that bounds it there.</summary>
    public class BoundarySegment
    {
        internal BoundarySegment(Element element, Curve curve)
        {
            Element = element;
            Curve = curve;
        }

        /// <summary>The bounding element (a wall, a separation line); null when none.</summary>
        public Element Element { get; private set; }

        public Curve Curve { get; private set; }
    }
}
