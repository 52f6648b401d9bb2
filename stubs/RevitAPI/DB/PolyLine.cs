// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A chain of points joined by straight segments.</summary>
    public class PolyLine : GeometryObject
    {
        private readonly List<XYZ> coordinates;

        public PolyLine(IEnumerable<XYZ> coordinates)
        {
            this.coordinates = coordinates.ToList();
        }

        public IList<XYZ> GetCoordinates() { return coordinates.ToList(); }

        internal override IEnumerable<XYZ> GetPoints() { return coordinates; }

        internal override GeometryObject Transformed(Transform transform)
        {
            return new PolyLine(coordinates.Select(p => transform.OfPoint(p)));
        }
    }
}
