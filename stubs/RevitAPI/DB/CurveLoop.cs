// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Curves joined end to end.</summary>
    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> curves = new List<Curve>();

        public static CurveLoop Create(IList<Curve> curves)
        {
            var loop = new CurveLoop();
            loop.curves.AddRange(curves);
            return loop;
        }

        public void Append(Curve curve) { curves.Add(curve); }

        /// <summary>Whether the last curve does not end where the first one starts.</summary>
        public bool IsOpen()
        {
            return curves.Count == 0 || !curves[curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(curves[0].GetEndPoint(0), Curve.Tolerance);
        }

        /// <summary>Whether all the curves lie in one plane.</summary>
        public bool HasPlane()
        {
            List<XYZ> points = curves.SelectMany(c => c.Tessellate()).ToList();
            XYZ normal = null;
            for (int i = 1; i + 1 < points.Count && normal == null; i++)
            {
                XYZ n = (points[i] - points[0]).CrossProduct(points[i + 1] - points[0]);
                if (n.GetLength() > Curve.Tolerance) { normal = n.Normalize(); }
            }
            return normal == null || points.All(p => System.Math.Abs((p - points[0]).DotProduct(normal)) < Curve.Tolerance);
        }

        public IEnumerator<Curve> GetEnumerator() { return curves.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return curves.GetEnumerator(); }

        /// <summary>
        /// The loop's plane, its origin at the middle of the loop's extent; a level loop gets the
        /// plan axes (X, Y, up), another its first two independent directions.
        /// </summary>
        public Plane GetPlane()
        {
            List<XYZ> points = curves.SelectMany(c => c.Tessellate()).ToList();
            var origin = new XYZ((points.Min(p => p.X) + points.Max(p => p.X)) / 2, (points.Min(p => p.Y) + points.Max(p => p.Y)) / 2, (points.Min(p => p.Z) + points.Max(p => p.Z)) / 2);
            XYZ normal = null;
            for (int i = 1; i + 1 < points.Count && normal == null; i++)
            {
                XYZ n = (points[i] - points[0]).CrossProduct(points[i + 1] - points[0]);
                if (n.GetLength() > Curve.Tolerance) { normal = n.Normalize(); }
            }
            if (normal == null || normal.CrossProduct(XYZ.BasisZ).GetLength() < Curve.Tolerance)
            {
                return new Plane(XYZ.BasisX, XYZ.BasisY, origin);
            }
            XYZ xVec = (points[1] - points[0]).Normalize();
            return new Plane(xVec, normal.CrossProduct(xVec), origin);
        }

        /// <summary>Whether the loop is four lines meeting at right angles.</summary>
        public bool IsRectangular(Plane plane)
        {
            if (curves.Count != 4 || curves.Any(c => !(c is Line)) || IsOpen()) { return false; }
            for (int i = 0; i < 4; i++)
            {
                XYZ a = ((Line)curves[i]).Direction, b = ((Line)curves[(i + 1) % 4]).Direction;
                if (System.Math.Abs(a.DotProduct(b)) > Curve.Tolerance) { return false; }
            }
            return true;
        }

        /// <summary>The loop's extent along the plane's X direction.</summary>
        public double GetRectangularWidth(Plane plane) { return Extent(plane.XVec); }

        /// <summary>The loop's extent along the plane's Y direction.</summary>
        public double GetRectangularHeight(Plane plane) { return Extent(plane.YVec); }

        private double Extent(XYZ direction)
        {
            List<double> values = curves.SelectMany(c => c.Tessellate()).Select(p => p.DotProduct(direction)).ToList();
            return values.Max() - values.Min();
        }
    }
}
