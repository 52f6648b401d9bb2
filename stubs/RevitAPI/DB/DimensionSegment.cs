// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>One measured stretch of a dimension.</summary>
    public class DimensionSegment
    {
        /// <summary>Stand-in only: a segment measuring value, with its text at origin.</summary>
        public DimensionSegment(XYZ origin, double value)
        {
            Origin = origin;
            Value = value;
        }

        public XYZ Origin { get; private set; }
        public double? Value { get; private set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
    }
}
