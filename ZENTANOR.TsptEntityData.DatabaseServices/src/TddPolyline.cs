/*
 * Stores polyline vertices as parallel per-vertex lists of points, bulges, widths and segment
 * types, alongside scalar flags. Each Set method replaces a list with the caller's list object,
 * and each Get method reads one item by index.
 */
using System.Collections.Generic;
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddPolyline : TddCurve
    {
        /// <summary>
        /// Every list starts empty, so calling a Get method before its Set throws
        /// ArgumentOutOfRangeException for any index.
        /// </summary>
        private List<TddSegmentType> m_SegmentType = new List<TddSegmentType>();

        private List<ZentanorXYZ> m_Point3d = new List<ZentanorXYZ>();

        private List<double> m_StartWidth = new List<double>();

        private List<double> m_EndWidth = new List<double>();

        private List<double> m_Bulge = new List<double>();

        public bool Plinegen { get; set; }

        public double Thickness { get; set; }

        public double ConstantWidth { get; set; }

        public double Elevation { get; set; }

        public ZentanorVector Normal { get; set; }

        /// <summary>
        /// Nothing checks that this matches the list counts, or that the lists match each other.
        /// </summary>
        public int NumberOfVertices { get; set; }

        public bool IsOnlyLines { get; set; }

        public bool HasWidth { get; set; }

        public bool HasBulges { get; set; }

        public void SetSegmentType(List<TddSegmentType> list)
        {
            // Keeps the caller's list reference rather than a copy, so later changes the caller
            // makes show up here. A null list makes the getter throw NullReferenceException.
            m_SegmentType = list;
        }

        public TddSegmentType GetSegmentType(int index)
        {
            return m_SegmentType[index];
        }

        public void SetPoint3d(List<ZentanorXYZ> list)
        {
            m_Point3d = list;
        }

        public ZentanorXYZ GetPoint3dAt(int index)
        {
            return m_Point3d[index];
        }

        public void SetStartWidth(List<double> list)
        {
            m_StartWidth = list;
        }

        public double GetStartWidthAt(int index)
        {
            return m_StartWidth[index];
        }

        public void SetEndWidth(List<double> list)
        {
            m_EndWidth = list;
        }

        public double GetEndWidthAt(int index)
        {
            return m_EndWidth[index];
        }

        public void SetBulge(List<double> list)
        {
            m_Bulge = list;
        }

        public double GetBulgeAt(int index)
        {
            return m_Bulge[index];
        }

        public TddPolyline()
        {
        }
    }

    /// <summary>
    /// The numeric values do not follow declaration order. Line is 0, so an unset value reads as
    /// Line.
    /// </summary>
    public enum TddSegmentType
    {
        Empty = 4,

        Point = 3,

        Arc = 1,

        Coincident = 2,

        Line = 0,
    }
}
