// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>An immutable 2D point or vector, e.g. a position on a face.</summary>
    public class UV
    {
        public UV()
        {
        }

        public UV(double u, double v)
        {
            U = u;
            V = v;
        }

        public double U { get; private set; }
        public double V { get; private set; }

        /// <summary>The z of the 3D cross product of the two vectors.</summary>
        public double CrossProduct(UV source)
        {
            return U * source.V - V * source.U;
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", U, V);
        }

        /// <summary>The origin (0, 0).</summary>
        public static UV Zero { get { return new UV(0, 0); } }
    }
}
