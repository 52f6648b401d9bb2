// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A line of a curtain grid, across the whole wall.</summary>
    public class CurtainGridLine : Element
    {
        /// <summary>Stand-in only: CurtainGrid.AddGridLine makes one.</summary>
        public CurtainGridLine(Curve fullCurve, bool isUGridLine)
        {
            FullCurve = fullCurve;
            IsUGridLine = isUGridLine;
        }

        public Curve FullCurve { get; private set; }

        public bool IsUGridLine { get; private set; }
    }
}
