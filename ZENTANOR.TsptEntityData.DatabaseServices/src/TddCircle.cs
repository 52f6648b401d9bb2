/*
 * Holds a circle's geometry as plain settable values. Diameter and Circumference are stored apart
 * from Radius rather than derived from it.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddCircle : TddCurve
    {
        public double Thickness { get; set; }

        public double Radius { get; set; }

        public ZentanorVector Normal { get; set; }

        public double Diameter { get; set; }

        public double Circumference { get; set; }

        public ZentanorXYZ Center { get; set; }

        public TddCircle()
        {
        }
    }
}
