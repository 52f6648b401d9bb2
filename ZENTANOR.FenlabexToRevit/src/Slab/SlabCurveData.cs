/*
 * Carries per-edge slab data: an ID, the old curve with its crossing point, and new and created
 * curves.
 */
using Autodesk.Revit.DB;

namespace ZENTANOR.FenlabexToRevit.Slab
{
    public   class SlabCurveData
    {
        public int ID { get; set; }

        public Curve OldCurve { get; set; }

        public XYZ OldCrossPt { get; set; }

        public Curve NewCurve { get; set; }

        public Curve CreateCurve { get; set; }
    }
}
