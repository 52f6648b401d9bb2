// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How a view draws an element or a category instead of its own style; unset values keep the style.</summary>
    public class OverrideGraphicSettings
    {
        public OverrideGraphicSettings()
        {
            ProjectionLineWeight = -1;
            ProjectionLinePatternId = ElementId.InvalidElementId;
            CutLinePatternId = ElementId.InvalidElementId;
            ProjectionFillPatternId = ElementId.InvalidElementId;
            CutFillPatternId = ElementId.InvalidElementId;
            IsProjectionFillPatternVisible = true;
            IsCutFillPatternVisible = true;
        }

        public OverrideGraphicSettings(OverrideGraphicSettings other)
        {
            ProjectionLineWeight = other.ProjectionLineWeight;
            ProjectionLineColor = other.ProjectionLineColor;
            CutLineColor = other.CutLineColor;
            ProjectionLinePatternId = other.ProjectionLinePatternId;
            CutLinePatternId = other.CutLinePatternId;
            ProjectionFillColor = other.ProjectionFillColor;
            CutFillColor = other.CutFillColor;
            ProjectionFillPatternId = other.ProjectionFillPatternId;
            CutFillPatternId = other.CutFillPatternId;
            IsProjectionFillPatternVisible = other.IsProjectionFillPatternVisible;
            IsCutFillPatternVisible = other.IsCutFillPatternVisible;
        }

        public int ProjectionLineWeight { get; private set; }
        public Color ProjectionLineColor { get; private set; }
        public Color CutLineColor { get; private set; }
        public ElementId ProjectionLinePatternId { get; private set; }
        public ElementId CutLinePatternId { get; private set; }
        public Color ProjectionFillColor { get; private set; }
        public Color CutFillColor { get; private set; }
        public ElementId ProjectionFillPatternId { get; private set; }
        public ElementId CutFillPatternId { get; private set; }
        public bool IsProjectionFillPatternVisible { get; private set; }
        public bool IsCutFillPatternVisible { get; private set; }

        public OverrideGraphicSettings SetProjectionLineWeight(int weight) { ProjectionLineWeight = weight; return this; }
        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }
        public OverrideGraphicSettings SetCutLineColor(Color color) { CutLineColor = color; return this; }
        public OverrideGraphicSettings SetProjectionLinePatternId(ElementId id) { ProjectionLinePatternId = id; return this; }
        public OverrideGraphicSettings SetCutLinePatternId(ElementId id) { CutLinePatternId = id; return this; }
        public OverrideGraphicSettings SetProjectionFillColor(Color color) { ProjectionFillColor = color; return this; }
        public OverrideGraphicSettings SetCutFillColor(Color color) { CutFillColor = color; return this; }
        public OverrideGraphicSettings SetProjectionFillPatternId(ElementId id) { ProjectionFillPatternId = id; return this; }
        public OverrideGraphicSettings SetCutFillPatternId(ElementId id) { CutFillPatternId = id; return this; }
        public OverrideGraphicSettings SetProjectionFillPatternVisible(bool visible) { IsProjectionFillPatternVisible = visible; return this; }
        public OverrideGraphicSettings SetCutFillPatternVisible(bool visible) { IsCutFillPatternVisible = visible; return this; }
    }
}
