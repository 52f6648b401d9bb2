/*
 * Carries one arc's geometry as separate settable values over the inherited curve data, and
 * nothing is computed from them.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddArc : TddCurve
    {
        /// <summary>
        /// Stored apart from StartAngle and EndAngle, so changing either angle leaves this value as
        /// it was.
        /// </summary>
        public double TotalAngle { get; set; }

        public double Thickness { get; set; }

        public double StartAngle { get; set; }

        public double Radius { get; set; }

        public ZentanorVector Normal { get; set; }

        public double Length { get; set; }

        public double EndAngle { get; set; }

        public ZentanorXYZ Center { get; set; }

        public TddArc()
        {
        }
    }
}
