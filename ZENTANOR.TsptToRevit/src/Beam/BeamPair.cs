/*
 * Describes one beam by its two side edges, which are stored as drawing entities and converted
 * into Revit curves each time a curve property is read. From the two edges it derives a centre
 * line, a width and a closed four-curve outline. A straight first edge selects the line formulas,
 * and any other edge is handled as an arc. The serial, stride, node and family-instance members
 * are plain stored values with no logic here.
 */
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptEntityData.DatabaseServices;
using Autodesk.Revit.DB;
using ZENTANOR.TsptToRevit.Beam;
using ZENTANOR.TsptToRevit.Column;

namespace ZENTANOR.TsptToRevit.Beam
{
    public class BeamPair
    {
        /// <summary>
        /// The two side edges of the beam. GetCurve casts each one to TddCurve before converting
        /// it.
        /// </summary>
        public TddEntity firstEntity;
        public TddEntity secondEntity;
        public string firstBeamNo;
        private bool doubleBeam;
        
        public BeamPair(TddEntity firstEntity, TddEntity secondEntity)
        {
            this.firstEntity = firstEntity;
            this.secondEntity = secondEntity;
        }

        #region 成员变量start
        public int SerialNo { get; set; }
        public int BeamStrideNo { get; set; }
        public int BeamStrideNoColne { get; set; }
        public bool DoubleBeam
        {
            get { return doubleBeam; }
            set { doubleBeam = value;  }
        }
        
        public double BeamWidth
        {
            get
            {
                return GetBeamWidth();
            }
        }
        public Curve FirstCurve
        {
            get
            {
                return GetCurve(firstEntity);
            }
        }
        public Curve SecondCurve
        {
            get
            {
                return GetCurve(secondEntity);
            }
        }
        public Curve MiddleCurve
        {
            get
            {
                return GetMiddleCurve();
            }
        }
        public List<TddEntity> NodeList { get; set; }
        public List<FamilyInstance> BeamList { get; set; }
        public List<FamilyInstance> OtherBeamList { get; set; }
        #endregion 成员变量end

        /// <summary>
        /// For lines, equal unit directions pair start with start and end with end; otherwise the
        /// second edge is treated as reversed. E.g. first (0,0)-(10,0) and second (10,4)-(0,4) have
        /// differing directions, giving midpoints (0,2) and (10,2). For arcs, the result passes
        /// through the midpoints of the two starts, the two ends and the two curve midpoints, with
        /// no direction check.
        /// </summary>
        private Curve GetMiddleCurve()
        {
            if (FirstCurve is Line)
            {
                XYZ firstDirec = FirstCurve.EndPoint().Subtract(FirstCurve.StartPoint()).Normalize();
                XYZ secondDirec = SecondCurve.EndPoint().Subtract(SecondCurve.StartPoint()).Normalize();
                XYZ startMiddle = new XYZ();
                XYZ endMiddle = new XYZ();
                if (firstDirec.IsEqual(secondDirec))
                {
                    startMiddle = FirstCurve.StartPoint().MiddlePoint(SecondCurve.StartPoint());
                    endMiddle = FirstCurve.EndPoint().MiddlePoint(SecondCurve.EndPoint());
                }
                else
                {
                    startMiddle = FirstCurve.StartPoint().MiddlePoint(SecondCurve.EndPoint());
                    endMiddle = FirstCurve.EndPoint().MiddlePoint(SecondCurve.StartPoint());
                }
                return PubMethodR.CreateBound(startMiddle, endMiddle);
            }
            else
            {
                XYZ startPoint = FirstCurve.StartPoint().MiddlePoint(SecondCurve.StartPoint());
                XYZ endPoint = FirstCurve.EndPoint().MiddlePoint(SecondCurve.EndPoint());
                XYZ MiddlePoint = FirstCurve.MiddlePoint().MiddlePoint(SecondCurve.MiddlePoint());
                return PubMethodR.NewArc(startPoint, endPoint, MiddlePoint);
            }
        }
        
        private Curve GetCurve(TddEntity entity)
        {
            TddCurve tddCurve = entity as TddCurve;
            return TddEntityConvert.GetCurve(tddCurve, 0.0);
        }

        /// <summary>
        /// Straight edges: the width is the distance from the first edge's start to its
        /// perpendicular foot on the second edge, e.g. start (0,0,0) and a second edge along y=300
        /// give 300. Otherwise both edges are cast to Arc, and the width is the absolute difference
        /// of their radii.
        /// </summary>
        private double GetBeamWidth()
        {

            if (FirstCurve is Line)
            {
                var verticalPoint = SecondCurve.VerticalPoint(FirstCurve.StartPoint());
                return verticalPoint.DistanceTo(FirstCurve.StartPoint());
            }
            else
            {
                Arc arc1 = FirstCurve as Arc;
                Arc arc2 = SecondCurve as Arc;
                return Math.Abs(arc1.Radius - arc2.Radius);
            }

        }
        
        /// <summary>
        /// Returns first edge, end cap, reversed-or-kept second edge, start cap, with each curve
        /// ending where the next one starts, so the loop is closed.
        /// </summary>
        public List<Curve> GetCurves(){
            Curve firstCurve = FirstCurve;
            Curve secondCurve = SecondCurve;
            // The second edge runs back from its end nearer the first edge's end, so the caps do
            // not cross.
            Curve secondBack = firstCurve.EndPoint().DistanceTo(secondCurve.StartPoint()) < firstCurve.EndPoint().DistanceTo(secondCurve.EndPoint())
                ? secondCurve : secondCurve.Reverse();
            Line firstEndLine = PubMethodR.CreateBound(firstCurve.EndPoint(), secondBack.StartPoint());
            Line firstStartLine = PubMethodR.CreateBound(secondBack.EndPoint(), firstCurve.StartPoint());
            return new List<Curve>{firstCurve,firstEndLine,secondBack,firstStartLine};
        }
    }
}
