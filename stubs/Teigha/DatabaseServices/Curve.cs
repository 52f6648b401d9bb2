// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: an entity that is a path from a start point to an end
// point.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public abstract class Curve : Entity
    {
        public abstract Point3d StartPoint { get; }

        public abstract Point3d EndPoint { get; }

        public virtual bool Closed
        {
            get { return false; }
        }

        public virtual bool IsPeriodic
        {
            get { return false; }
        }

        /// <summary>The area enclosed; throws for a curve that encloses none.</summary>
        public virtual double Area
        {
            get { throw new InvalidOperationException(ClassName + " encloses no area."); }
        }
    }
}
