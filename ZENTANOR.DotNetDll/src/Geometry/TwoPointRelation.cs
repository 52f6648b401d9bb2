/*
 * Classifies which quadrant a second point lies in relative to a fixed point, once for a Y-up CAD
 * frame and once for a Y-down screen frame.
 */
namespace ZENTANOR.DotNetDll.Geometry
{
    using System.Drawing;

    public class TwoPointRelation
    {
        private PointF fix;
        private PointF other;

        public TwoPointRelation(PointF fix, PointF other)
        {
            this.fix = fix;
            this.other = other;
        }

        /// <summary>
        /// Y grows upward here. Points on the fixed point's vertical or horizontal line count as
        /// Right or Up, e.g. fix (0,0) and other (3,-2) gives RightDown.
        /// </summary>
        public RelationOptions RelationCAD
        {
            get
            {
                if (this.other.X >= this.fix.X)
                {
                    if (this.other.Y >= this.fix.Y)
                    {
                        return RelationOptions.RightUp;
                    }
                    return RelationOptions.RightDown;
                }
                if (this.other.Y >= this.fix.Y)
                {
                    return RelationOptions.LeftUp;
                }
                return RelationOptions.LeftDown;
            }
        }

        /// <summary>
        /// Up and down are swapped for screen coordinates: the same (3,-2) gives RightUp, and an
        /// equal Y counts as Down.
        /// </summary>
        public RelationOptions RelationGraphics
        {
            get
            {
                if (this.other.X >= this.fix.X)
                {
                    if (this.other.Y >= this.fix.Y)
                    {
                        return RelationOptions.RightDown;
                    }
                    return RelationOptions.RightUp;
                }
                if (this.other.Y >= this.fix.Y)
                {
                    return RelationOptions.LeftDown;
                }
                return RelationOptions.LeftUp;
            }
        }
    }
}
