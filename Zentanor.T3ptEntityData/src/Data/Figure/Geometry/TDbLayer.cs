/*
 * Holds a drawing layer's name, color, line type and its plot, frozen, locked and off flags. Init,
 * run by the constructor, sets both strings to empty; the color stays zero and every flag false.
 */
using System;

namespace Zentanor.T3ptEntityData.Data.Figure.Geometry
{
    public class TDbLayer
    {
        public TDbLayer()
        {
            Init();
        }

        public void Init()
        {
            mLayerName = "";
            mLinetype = "";
        }
        public String mLayerName { get; set; }
        public UInt64 mLayerColor { get; set; }
        public String mLinetype { get; set; }
        public Boolean mbPlot { get; set; }
        public Boolean mbFrozen { get; set; }
        public Boolean mbLocked { get; set; }
        public Boolean mbOff { get; set; }
    }
}
