/*
 * Describes an arc by center point, radius, start and end angles and width, plus layer, data id
 * and color fields. Initialize, run by the constructor, creates the center and zeroes radius,
 * angles, width and color; midLayer and midData keep their default zero.
 */
using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.Geometry
{
    public class TDbArc
    {
        public TDbArc()
        {
            Initialize();
        }

        public void Initialize()
        {
            ptCenter = new TDbPoint();
            dRadius = 0f;
            dAngleS = 0f;
            dAngleE = 0f;
            dWidth = 0f;
            mClearColor = 0;
        }

        public Int32 midLayer { get; set; }
        public Int32 midData { get; set; }
        public TDbPoint ptCenter { get; set; }
        public double dRadius { get; set; }
        public double dAngleS { get; set; }
        public double dAngleE { get; set; }
        public double dWidth { get; set; }
        public Int32 mClearColor { get; set; }
    }
}
