/*
 * Carries an aligned dimension: two extension-line points, the dimension-line point, the text, and
 * integer ids for node type, text layer, style and data. The constructor runs Initialize, so the
 * three points are new objects and the text is empty; the integer ids stay zero.
 */
using System;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;

namespace Zentanor.T3ptEntityData.Data.Figure.Dimension
{
    public class TDbAlignedDimension
    {
        public TDbAlignedDimension()
        {
            Initialize();
        }

        /// <summary>
        /// Calling this again replaces all three points with new objects, so references taken to
        /// the old points stop following this dimension.
        /// </summary>
        public void Initialize()
        {
            mXLine1Point = new TDbPoint();
            mXLine2Point = new TDbPoint();
            mDimLinePoint = new TDbPoint();
            mDimensionText = "";
        }
        public Int32 NODETYPE { get; set; }
        public Int32 midLayerText { get; set; }
        public Int32 midDimStyle { get; set; }
        public Int32 midData { get; set; }
        public TDbPoint mXLine1Point { get; set; }
        public TDbPoint mXLine2Point { get; set; }
        public TDbPoint mDimLinePoint { get; set; }
        public String mDimensionText { get; set; }
     
    }
}
