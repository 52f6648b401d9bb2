// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A landing of a stairs element, drawn as a closed boundary at a base elevation measured from the base of the stairs.</summary>
    public class StairsLanding : Element
    {
        private readonly CurveLoop boundary;

        private StairsLanding(ElementId stairsId, CurveLoop boundary, double baseElevation)
        {
            builtInCategory = BuiltInCategory.OST_StairsLandings;
            StairsId = stairsId;
            this.boundary = boundary;
            BaseElevation = baseElevation;
        }

        /// <summary>Adds a landing to the stairs in edit; the boundary must be closed.</summary>
        public static StairsLanding CreateSketchedLanding(Document document, ElementId stairsId, CurveLoop curveLoop, double baseElevation)
        {
            if (!(document.GetElement(stairsId) is Stairs)) { throw new System.ArgumentException("stairsId is not a stairs element."); }
            if (curveLoop.IsOpen()) { throw new System.ArgumentException("The landing boundary is not closed."); }
            return document.AddElement(new StairsLanding(stairsId, curveLoop, baseElevation));
        }

        public ElementId StairsId { get; private set; }

        public double BaseElevation { get; set; }

        public CurveLoop GetFootprintBoundary()
        {
            return boundary;
        }

        internal override bool IsDependentOn(Element other)
        {
            return other.Id == StairsId;
        }
    }
}
