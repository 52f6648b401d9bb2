/*
 * Holds a solid's points together with its thickness and normal. SetPoint keeps the caller's list
 * reference, and GetPointAt reads one point by index.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddSolid : TddEntity
    {
        private List<ZentanorXYZ> m_Point = new List<ZentanorXYZ>();

        public double Thickness { get; set; }

        public ZentanorVector Normal { get; set; }

        /// <summary>
        /// Not linked to the stored list, because GetPointAt is bounded only by the list's own
        /// count.
        /// </summary>
        public int NumberOfPoints { get; set; }

        public void SetPoint(List<ZentanorXYZ> list)
        {
            m_Point = list;
        }

        public ZentanorXYZ GetPointAt(int index)
        {
            return m_Point[index];
        }

        public TddSolid()
        {
        }
    }
}
