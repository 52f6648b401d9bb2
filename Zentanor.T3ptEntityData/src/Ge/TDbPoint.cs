/*
 * A mutable 3D point with an extra dBuggle value. The parameterless constructor leaves all four
 * values at 0.0. The four-argument constructor sets them, and dbuggle defaults to 0 when omitted.
 */
using System;



namespace Zentanor.T3ptEntityData.Ge
{
    /// <summary>
    /// 点
    /// </summary>
    public class TDbPoint
    {
        public TDbPoint()
        {
            //do nothings
        }

        public TDbPoint(Double x, Double y, Double z, Double dbuggle = 0)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.dBuggle = dbuggle;
        }

        /// <summary>
        /// Resets the point to the origin and dBuggle to zero, so one instance can be reused in
        /// place.
        /// </summary>
        public void Initialize()
        {
            this.X = 0.0;
            this.Y = 0.0;
            this.Z = 0.0;
            this.dBuggle = 0.0;
        }
        /// <summary>
        /// X
        /// </summary>
        public Double X { get; set; }
        /// <summary>
        /// Y
        /// </summary>
        public Double Y { get; set; }
        /// <summary>
        /// Z
        /// </summary>
        public Double Z { get; set; }

        /// <summary>
        /// 夹角
        /// </summary>
        public Double dBuggle { get; set; }
    }
}
