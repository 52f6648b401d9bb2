// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A named, repeating sequence of dashes, spaces and dots.</summary>
    public class LinePattern
    {
        private List<LinePatternSegment> segments = new List<LinePatternSegment>();

        public LinePattern(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public IList<LinePatternSegment> GetSegments() { return segments.ToList(); }

        public void SetSegments(IList<LinePatternSegment> segments) { this.segments = segments.ToList(); }
    }
}
