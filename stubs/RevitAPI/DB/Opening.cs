// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>An opening cut into a host: by a rectangle (two corners) or by a boundary.</summary>
    public class Opening : Element
    {
        public Element Host { get; internal set; }
        public bool IsRectBoundary { get; internal set; }

        /// <summary>The two corners of a rectangular opening; empty otherwise.</summary>
        public IList<XYZ> BoundaryRect { get; internal set; }

        /// <summary>The boundary of a curve-bounded opening; null for a rectangular one.</summary>
        public CurveArray BoundaryCurves { get; internal set; }

        internal override List<XYZ> GetExtentPoints()
        {
            if (geometry.Count > 0) { return base.GetExtentPoints(); }
            return IsRectBoundary ? BoundaryRect.ToList() : BoundaryCurves.SelectMany(c => c.Tessellate()).ToList();
        }

        internal override bool IsDependentOn(Element other) { return Host == other; }
    }
}
