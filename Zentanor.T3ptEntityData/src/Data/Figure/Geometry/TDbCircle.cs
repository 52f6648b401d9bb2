/*
 * Describes a circle by center and radius, with a layer id and a color value; Initialize, called
 * from the constructor, creates the center point and zeroes radius and color.
 */
using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.Data.Figure.Geometry
{
    public class TDbCircle
    {
        public TDbCircle()
        {
            Initialize();
        }

        public void Initialize()
        {
            ptCenter = new TDbPoint();
            dRadius = 0f;
            mClearColor = 0;
        }


        public Int32 midLayer { get; set; }
        public TDbPoint ptCenter { get; set; }
        public double dRadius { get; set; }
        public Int32 mClearColor { get; set; }
    }
}
