// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// The analytical line of a structural element: of a beam or brace its location curve, of a
    /// column the upright line through its point from its base to its top.
    /// </summary>
    public class AnalyticalModel : Element
    {
        private readonly Curve curve;
        private readonly bool followsOwner;

        /// <summary>Stand-in only: the analytical curve of the element.</summary>
        public AnalyticalModel(Element owner, Curve curve)
        {
            ElementOwner = owner;
            this.curve = curve;
        }

        /// <summary>The analytical model the host gives a structural beam, brace or column: its line follows the element.</summary>
        internal AnalyticalModel(Element owner)
        {
            ElementOwner = owner;
            followsOwner = true;
        }

        internal Element ElementOwner { get; private set; }

        /// <summary>Whether the line follows the element (the host's analytical model).</summary>
        internal bool FollowsOwner { get { return followsOwner; } }

        public bool IsSingleCurve() { return GetCurve() != null; }

        public Curve GetCurve() { return followsOwner ? LineOf(ElementOwner) : curve; }

        /// <summary>The analytical curves: the one curve, or none.</summary>
        public System.Collections.Generic.IList<Curve> GetCurves(AnalyticalCurveType curveType)
        {
            var curves = new System.Collections.Generic.List<Curve>();
            if (GetCurve() != null) { curves.Add(GetCurve()); }
            return curves;
        }

        internal override bool IsDependentOn(Element other) { return ElementOwner == other; }

        /// <summary>The location curve, or the column's line from its base level and offset to its top level and offset (null when it has no height).</summary>
        private static Curve LineOf(Element owner)
        {
            var located = owner.Location as LocationCurve;
            if (located != null) { return located.Curve; }
            var point = owner.Location as LocationPoint;
            var column = owner as FamilyInstance;
            if (point == null || column == null) { return null; }
            double bottom, top;
            column.GetBaseAndTop(out bottom, out top);
            if (top - bottom < 1e-9) { return null; }
            XYZ p = point.Point;
            return Line.CreateBound(new XYZ(p.X, p.Y, bottom), new XYZ(p.X, p.Y, top));
        }
    }
}
