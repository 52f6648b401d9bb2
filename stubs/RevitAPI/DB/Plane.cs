// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A plane by origin, normal and two in-plane axes.</summary>
    public class Plane
    {
        public Plane(XYZ normal, XYZ origin)
        {
            Normal = normal.Normalize();
            Origin = origin;
            // Any in-plane axis will do; take the one closest to world X (world Y when the
            // normal is X).
            XYZ seed = Math.Abs(Normal.X) > 0.9 ? XYZ.BasisY : XYZ.BasisX;
            XVec = (seed - Normal * seed.DotProduct(Normal)).Normalize();
            YVec = Normal.CrossProduct(XVec);
        }

        public Plane(XYZ xVec, XYZ yVec, XYZ origin)
        {
            XVec = xVec.Normalize();
            YVec = yVec.Normalize();
            Normal = XVec.CrossProduct(YVec).Normalize();
            Origin = origin;
        }

        public XYZ Normal { get; private set; }
        public XYZ Origin { get; private set; }
        public XYZ XVec { get; private set; }
        public XYZ YVec { get; private set; }
    }
}
