// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: a filled outline of three or four corners (a triangle
// repeats its third corner as the fourth).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public class Solid : Entity
    {
        private readonly Point3d[] m_corners;

        internal Solid(Point3d[] corners)
        {
            m_corners = corners;
            Normal = Vector3d.ZAxis;
        }

        internal override string ClassName { get { return "AcDbSolid"; } }

        public Vector3d Normal { get; internal set; }

        public double Thickness { get; internal set; }

        /// <summary>Corner 0 to 3; any other index throws ArgumentOutOfRangeException.</summary>
        public Point3d GetPointAt(short index)
        {
            if (index < 0 || index >= m_corners.Length)
                throw new ArgumentOutOfRangeException("index");
            return m_corners[index];
        }

        public override Extents3d GeometricExtents
        {
            get { return Extents3d.Of(m_corners); }
        }
    }
}
