/*
 * Adds endpoints, parameter range and closure flags to the entity data, and the arc, circle, line
 * and polyline classes here build on it.
 */
using ZENTANOR.DotNetDll.Geometry;

namespace ZENTANOR.TsptEntityData.DatabaseServices
{
    public class TddCurve : TddEntity
    {
        public virtual ZentanorXYZ StartPoint { get; set; }

        public virtual double StartParam { get; set; }

        public virtual bool IsPeriodic { get; set; }

        public virtual ZentanorXYZ EndPoint { get; set; }

        public virtual double EndParam { get; set; }

        /// <summary>
        /// Closed is the one member here that is not virtual, so subclasses cannot override it.
        /// </summary>
        public bool Closed { get; set; }

        public virtual double Area { get; set; }

        public TddCurve()
        {
        }
    }
}
