/*
 * Derives a unit vector that points from a curve toward a picked point, measured along the curve's
 * normal at the point nearest the pick. Callers set PickPoint and ProjectCurve. ProjectPoint, the
 * private NewPickPoint and Direction are computed again from these two on every read.
 */
using System;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit
{
    public class ProjectLocation
    {
        /// <summary>
        /// For a line, the normal is the line direction turned 90° about Z. For an arc, it points
        /// from the projection toward the centre. Example: for a line along X and a pick at
        /// (3,2,5), the projection is (3,0,0), the normal is (0,1,0) and the result is (3,2,0).
        /// Other curve types, or any exception, return PickPoint unchanged.
        /// </summary>
        private XYZ NewPickPoint
        {
            get
            {
                XYZ originalPoint = this.PickPoint;
                try
                {
                    if (null != ProjectCurve)
                    {
                        XYZ lineDir = null;

                        if (ProjectCurve is Line)
                        {
                            Transform rotation = PubMethodR.CreateRotation(XYZ.Zero, XYZ.BasisZ, Math.PI / 2);
                            lineDir = rotation.OfVector((ProjectCurve as Line).Direction);
                        }
                        else if (ProjectCurve is Arc)
                        {
                            lineDir = ((ProjectCurve as Arc).Center - ProjectPoint).Normalize();
                        }

                        if (lineDir != null)
                        {
                            Line line = PubMethodR.CreateUnbound(this.ProjectPoint, lineDir);
                            originalPoint = line.Project(this.PickPoint).XYZPoint;
                        }
                    }
                }
                catch { }

                return originalPoint;
            }
        }
        public XYZ PickPoint { get; set; }
        public XYZ ProjectPoint
        {
            get
            {
                if (this.PickPoint == null || null == ProjectCurve) return null;
                return ProjectCurve.Project(PickPoint).XYZPoint;
            }

        }
        public Curve ProjectCurve { get; set; }
        /// <summary>
        /// Needs both PickPoint and ProjectCurve to be set. For the example above, it gives
        /// (0,1,0).
        /// </summary>
        public XYZ Direction
        {
            get {
                XYZ dirction = NewPickPoint - this.ProjectPoint;
                return dirction.Normalize();
            }
        }

        public ProjectLocation()
        {

        }
    }
}
