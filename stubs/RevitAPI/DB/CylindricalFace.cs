// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A face on a cylinder: (u, v) = (angle from XVector, height along Axis).</summary>
    public class CylindricalFace : Face
    {
        /// <summary>Stand-in only: a face on the cylinder of the axis through origin, bounded by the loops.</summary>
        public CylindricalFace(XYZ origin, XYZ axis, XYZ xVector, double radius, EdgeArrayArray edgeLoops) : base(edgeLoops)
        {
            Origin = origin;
            Axis = axis.Normalize();
            XVector = xVector.Normalize();
            Radius = radius;
        }

        public XYZ Origin { get; private set; }
        public XYZ Axis { get; private set; }
        public XYZ XVector { get; private set; }
        public double Radius { get; private set; }

        public override XYZ Evaluate(UV parameters)
        {
            XYZ y = Axis.CrossProduct(XVector);
            return Origin + (XVector * Math.Cos(parameters.U) + y * Math.Sin(parameters.U)) * Radius + Axis * parameters.V;
        }

        internal override UV Parameters(XYZ point)
        {
            XYZ v = point - Origin, y = Axis.CrossProduct(XVector);
            return new UV(Math.Atan2(v.DotProduct(y), v.DotProduct(XVector)), v.DotProduct(Axis));
        }

        internal override GeometryObject Transformed(Transform transform)
        {
            return new CylindricalFace(transform.OfPoint(Origin), transform.OfVector(Axis), transform.OfVector(XVector), Radius, TransformedLoops(EdgeLoops, transform));
        }
    }
}
