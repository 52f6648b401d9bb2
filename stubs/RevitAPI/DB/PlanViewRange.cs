// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>The planes of a plan view, each a level and an offset from it.</summary>
    public class PlanViewRange
    {
        private readonly Dictionary<PlanViewPlane, ElementId> levelIds = new Dictionary<PlanViewPlane, ElementId>();
        private readonly Dictionary<PlanViewPlane, double> offsets = new Dictionary<PlanViewPlane, double>();

        public ElementId GetLevelId(PlanViewPlane plane)
        {
            ElementId id;
            return levelIds.TryGetValue(plane, out id) ? id : ElementId.InvalidElementId;
        }

        public void SetLevelId(PlanViewPlane plane, ElementId levelId) { levelIds[plane] = levelId; }

        public double GetOffset(PlanViewPlane plane)
        {
            double offset;
            return offsets.TryGetValue(plane, out offset) ? offset : 0;
        }

        public void SetOffset(PlanViewPlane plane, double offset) { offsets[plane] = offset; }

        internal PlanViewRange Copy()
        {
            var copy = new PlanViewRange();
            foreach (var pair in levelIds) { copy.levelIds[pair.Key] = pair.Value; }
            foreach (var pair in offsets) { copy.offsets[pair.Key] = pair.Value; }
            return copy;
        }
    }
}
