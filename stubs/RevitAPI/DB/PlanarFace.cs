// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A flat face: Origin plus (u, v) along XVector and YVector; Normal = XVector x YVector.</summary>
    public class PlanarFace : Face
    {
        /// <summary>Stand-in only: a flat face through origin, spanned by the two axes, bounded by the loops.</summary>
        public PlanarFace(XYZ origin, XYZ xVector, XYZ yVector, EdgeArrayArray edgeLoops) : base(edgeLoops)
        {
            Origin = origin;
            XVector = xVector.Normalize();
            YVector = yVector.Normalize();
        }

        public XYZ Origin { get; private set; }
        public XYZ XVector { get; private set; }
        public XYZ YVector { get; private set; }
        public XYZ Normal { get { return XVector.CrossProduct(YVector).Normalize(); } }

        public override XYZ Evaluate(UV parameters)
        {
            return Origin + XVector * parameters.U + YVector * parameters.V;
        }

        internal override UV Parameters(XYZ point)
        {
            XYZ v = point - Origin;
            return new UV(v.DotProduct(XVector), v.DotProduct(YVector));
        }

        internal override GeometryObject Transformed(Transform transform)
        {
            return new PlanarFace(transform.OfPoint(Origin), transform.OfVector(XVector), transform.OfVector(YVector), TransformedLoops(EdgeLoops, transform));
        }
    }
}
