/*
 * Holds a line's geometry as settable values over the inherited curve data. Length and Angle are
 * stored values and are not computed from the endpoints.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddLine : TddCurve
    {
        public double Angle { get; set; }

        public string Delta { get; set; }

        public double Length { get; set; }

        public double Thickness { get; set; }

        public ZentanorVector Normal { get; set; }

        public TddLine()
        {
        }
    }
}
