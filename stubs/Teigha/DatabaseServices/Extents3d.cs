// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the box that holds an entity, from its lowest to its
// highest coordinates.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public struct Extents3d
    {
        private readonly Point3d m_min;
        private readonly Point3d m_max;

        public Extents3d(Point3d min, Point3d max)
        {
            m_min = min;
            m_max = max;
        }

        public Point3d MinPoint { get { return m_min; } }

        public Point3d MaxPoint { get { return m_max; } }

        internal static Extents3d Of(IEnumerable<Point3d> points)
        {
            double x0 = double.MaxValue, y0 = double.MaxValue, z0 = double.MaxValue;
            double x1 = double.MinValue, y1 = double.MinValue, z1 = double.MinValue;
            foreach (Point3d p in points)
            {
                x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); z0 = Math.Min(z0, p.Z);
                x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); z1 = Math.Max(z1, p.Z);
            }
            return new Extents3d(new Point3d(x0, y0, z0), new Point3d(x1, y1, z1));
        }
    }
}
