// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A dimension; a multi-segment one has its segments.</summary>
    public class Dimension : Element
    {
        public Dimension()
        {
            Segments = new DimensionSegmentArray();
        }

        public DimensionSegmentArray Segments { get; private set; }
        public int NumberOfSegments { get { return Segments.Size; } }
    }
}
