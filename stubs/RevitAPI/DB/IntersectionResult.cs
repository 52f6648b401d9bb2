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

        public XYZ XYZPoint { get; private set; }
        public double Parameter { get; private set; }
        public double Distance { get; private set; }
    }
}
