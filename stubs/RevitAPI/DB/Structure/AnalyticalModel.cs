// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>The analytical line of a structural element.</summary>
    public class AnalyticalModel : Element
    {
        private readonly Curve curve;

        /// <summary>Stand-in only: the analytical curve of the element.</summary>
        public AnalyticalModel(Element owner, Curve curve)
        {
            ElementOwner = owner;
            this.curve = curve;
        }

        internal Element ElementOwner { get; private set; }

        public bool IsSingleCurve() { return curve != null; }

        public Curve GetCurve() { return curve; }

        /// <summary>The analytical curves: the one curve, or none.</summary>
        public System.Collections.Generic.IList<Curve> GetCurves(AnalyticalCurveType curveType)
        {
            var curves = new System.Collections.Generic.List<Curve>();
            if (curve != null) { curves.Add(curve); }
            return curves;
        }

        internal override bool IsDependentOn(Element other) { return ElementOwner == other; }
    }
}
