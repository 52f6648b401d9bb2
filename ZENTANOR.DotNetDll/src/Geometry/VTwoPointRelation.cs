/*
 * Holds a fixed point and a second point compared against it, and derives their distance, their
 * vertical relation and a vertical projection from them. Both points are set once in the
 * constructor and have no setters, so every property recomputes its result from the same pair on
 * each access. The two relation properties give opposite answers for the same pair because one
 * treats Y as growing downward and the other as growing upward.
 */
using System;

namespace ZENTANOR.DotNetDll.Geometry
{
    public class VTwoPointRelation
    {
        /// <summary>
        /// PointF is a struct, so both points are stored by value and later changes to the caller's
        /// variables do not affect this object.
        /// </summary>
        public VTwoPointRelation(System.Drawing.PointF fix, System.Drawing.PointF other)
        {
            this.fix = fix;
            this.other = other;
        }
        /// <summary>
        /// 固定位置的点
        /// </summary>
        System.Drawing .PointF fix;

        public System.Drawing.PointF Fix
        {
            get { return fix; }
        }

        /// <summary>
        /// 用于比较的另一点
        /// </summary>
        System.Drawing.PointF other;

        public System.Drawing.PointF Other
        {
            get { return other; }
        }

        /// <summary>
        /// 两点之间的距离
        /// </summary>
        public double Distance
        {
            get
            {
               // Converts both points with ToPointD and passes them to Geometry2d.Dist.
               return Geometry2d.Dist(fix.ToPointD (), other.ToPointD ());
            }
        }

        /// <summary>
        /// Graphics方向,与屏幕的默认Y坐标相反
        /// </summary>
        public RelationOptions RelationGraphics
        {
            get
            {
                // Exact PointF equality; any difference in X or Y falls through. Points with equal
                // Y but different X give Up here.
                if (fix == other)
                {
                    return RelationOptions.Override;
                }
                //如果Other的Y大于Fix,那么Other在贴的下方
                else if (other.Y > fix.Y)
                {
                    return RelationOptions.Down;
                }
                else
                {
                    return RelationOptions.Up;
                }
            }
        }
        public RelationOptions RelationCAD
        {
            get
            {
                // Same equality test as RelationGraphics, but equal Y with different X gives Down
                // here, the mirror of RelationGraphics.
                if (fix == other)
                {
                    return RelationOptions.Override;
                }
                //如果Other的Y大于Fix,那么Other在Fix的上方
                else if (other.Y > fix.Y)
                {
                    return RelationOptions.Up;
                }
                else
                {
                    return RelationOptions.Down;
                }
            }
        }

        /// <summary>
        /// 两点垂直投影在同一X轴时的Y坐标
        /// </summary>
        public System.Drawing.PointF VOther
        {
            get
            {
                // Keeps Fix's X and takes Other's Y, so Fix (2,3) and Other (7,9) give (2,9).
                return new System.Drawing.PointF(fix.X, other.Y);
            }
        }

        /// <summary>
        /// 两点其垂直投影在同一X轴的之间的距离
        /// </summary>
        public double VDistance
        {
            get
            {
                // For Fix.Y 3 and Other.Y 9 this gives 6; differences below 1e-06 are reported as
                // exactly 0.
                double val = System.Math.Abs(other.Y - fix.Y) ;
                if (val < 1e-06)  //小0.000001时长时认为是相等的
                {
                    return 0;
                }
                return val;
            }
        }
    }
}
