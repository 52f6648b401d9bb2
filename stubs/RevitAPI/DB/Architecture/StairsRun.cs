// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// One run of a stairs element, drawn as a sketch: its boundary, its riser lines and its walk
    /// path. Its base elevation is measured from the base of the stairs; it rises one riser height
    /// of the stairs per riser line.
    /// </summary>
    public class StairsRun : Element
    {
        private readonly List<Curve> boundary;
        private readonly List<Curve> risers;
        private readonly List<Curve> path;

        private StairsRun(ElementId stairsId, double baseElevation, IList<Curve> boundaryCurves, IList<Curve> riserCurves, IList<Curve> stairsPath)
        {
            builtInCategory = BuiltInCategory.OST_StairsRuns;
            StairsId = stairsId;
            BaseElevation = baseElevation;
            boundary = new List<Curve>(boundaryCurves);
            risers = new List<Curve>(riserCurves);
            path = new List<Curve>(stairsPath);
        }

        /// <summary>Adds a run to the stairs in edit; the stairs must exist in the document.</summary>
        public static StairsRun CreateSketchedRun(Document document, ElementId stairsId, double baseElevation, IList<Curve> boundaryCurves, IList<Curve> riserCurves, IList<Curve> stairsPath)
        {
            if (!(document.GetElement(stairsId) is Stairs)) { throw new System.ArgumentException("stairsId is not a stairs element."); }
            return document.AddElement(new StairsRun(stairsId, baseElevation, boundaryCurves, riserCurves, stairsPath));
        }

        public ElementId StairsId { get; private set; }

        /// <summary>The base, measured from the base of the stairs.</summary>
        public double BaseElevation { get; set; }

        public double TopElevation { get { return BaseElevation + Height; } }

        public double Height
        {
            get
            {
                var stairs = Document == null ? null : Document.GetElement(StairsId) as Stairs;
                return stairs == null ? 0 : risers.Count * stairs.ActualRiserHeight;
            }
        }

        public int ActualRisersNumber { get { return risers.Count; } }

        /// <summary>The walk path, at the base of the run.</summary>
        public CurveLoop GetStairsPath()
        {
            return CurveLoop.Create(path);
        }

        /// <summary>The outline of the run in plan.</summary>
        public CurveLoop GetFootprintBoundary()
        {
            return CurveLoop.Create(boundary);
        }

        internal override bool IsDependentOn(Element other)
        {
            return other.Id == StairsId;
        }

        /// <summary>The width of the run: the length of its first riser line.</summary>
        public double ActualRunWidth { get { return risers.Count > 0 ? risers[0].Length : 0; } }
    }
}
