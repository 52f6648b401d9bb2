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
    }
}
