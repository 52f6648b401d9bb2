// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A point found by projecting onto or intersecting a curve.</summary>
    public class IntersectionResult
    {
        public IntersectionResult(XYZ point, double parameter, double distance)
        {
            XYZPoint = point;
            Parameter = parameter;
            Distance = distance;
        }

        /// <summary>Stand-in only: a point found on a face, with its (u, v) there.</summary>
        internal IntersectionResult(XYZ point, UV uvPoint, double distance)
        {
            XYZPoint = point;
            UVPoint = uvPoint;
            Distance = distance;
        }

        public XYZ XYZPoint { get; private set; }
        public UV UVPoint { get; private set; }
        public double Parameter { get; private set; }
        public double Distance { get; private set; }
    }
}
