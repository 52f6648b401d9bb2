/*
 * Two offset records. EccentricityData returns a fresh zero vector whenever none is set, without
 * storing it. IJOffsetData only carries an offset and two column widths.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.T3ptToRevit
{
    public class EccentricityData:OffSetData
    {
        private ZentanorXYZ eccentricity;
        public ZentanorXYZ Eccentricity
        {
            get
            {
                if (eccentricity == null)
                    return new ZentanorXYZ(0, 0, 0);
                return eccentricity;
            }
            set { eccentricity = value; }
        }
    }
    public class IJOffsetData:OffSetData
    {
        public double Offset { get; set; }
        public double ColumnWidth { get; set; }
        public double ColumnWidth2 { get; set; }
    }
}
