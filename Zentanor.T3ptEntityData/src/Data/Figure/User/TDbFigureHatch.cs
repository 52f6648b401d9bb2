/*
 * Describes a hatch fill: a boundary polyline, a list of bulge values, a normal point, and
 * integers for layer, pattern type, edge type and style. Initialize, called from the constructor,
 * creates the normal, an empty boundary and an empty bulge list.
 */
using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.Data.Figure.User
{
    public class TDbFigureHatch
    {
        public TDbFigureHatch()
        {
            Initialize();
        }

        public void Initialize()
        {
            mNormal = new TDbPoint();
            mEdgePtrs = new TDbPolyLine();
            mBulgs = new List<double>();
        }

        public Int32 midLayer { get; set; }
        public TDbPoint mNormal { get; set; }
        public TDbPolyLine mEdgePtrs { get; set; }
        public List<double> mBulgs { get; set; }
        public Int32 mpatType { get; set; }
        public Int32 mEdgeType { get; set; }
        public Int32 mStyle { get; set; }
    }
}
