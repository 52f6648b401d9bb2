// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A gutter swept along roof edges; it keeps the edge references it runs along.</summary>
    public class Gutter : Element
    {
        internal readonly List<Reference> segments = new List<Reference>();

        public Gutter()
        {
            builtInCategory = BuiltInCategory.OST_Gutter;
        }

        /// <summary>Adds an edge the gutter runs along.</summary>
        public void AddSegment(Reference targetRef)
        {
            segments.Add(targetRef);
        }

        /// <summary>The edges the gutter runs along.</summary>
        public ReferenceArray GetSegmentReferences()
        {
            var array = new ReferenceArray();
            foreach (Reference reference in segments) { array.Append(reference); }
            return array;
        }
    }
}
