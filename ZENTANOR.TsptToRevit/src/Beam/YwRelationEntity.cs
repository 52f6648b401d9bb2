/*
 * Classifies where a text entity sits relative to one beam from a list. The related beam is found
 * by projecting a point of the text onto each pair's middle curve and taking the first curve whose
 * projection falls on it. The text is then judged Up or Down of that curve. For Up it is further
 * placed Left, Right or Center along the curve, while Down always yields CenterDown. Nothing is
 * cached, so each read of RelationOption repeats the whole search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;


namespace ZENTANOR.TsptToRevit.Beam
{
    public class YwRelationEntity
    {
        /// <summary>
        /// Held through an as-cast, so Position and AlignPosition need the entity passed to the
        /// constructor to be a TddText.
        /// </summary>
        private TsptEntityData.DatabaseServices.TddText ywTddEntity;
        /// <summary>
        /// Searched in list order, so when several pairs match, GetRelatedCurve returns the
        /// earliest one.
        /// </summary>
        private List<BeamPair> curveList = new List<BeamPair>(); 

        public YwRelationEntity(TsptEntityData.DatabaseServices.TddEntity ywTddEntity, List<BeamPair> beamPairList)
        {
            this.ywTddEntity = ywTddEntity as TsptEntityData.DatabaseServices.TddText;
            this.curveList = beamPairList;
        }

        #region xyz
        public XYZ Position
        {
            get
            {
                return TddEntityConvert.ToXYZ(this.ywTddEntity.Position);
            }
        }

        public XYZ AlignPosition
        {
            get
            {
                    return TddEntityConvert.ToXYZ(this.ywTddEntity.AlignmentPoint);
            }
        }

        /// <summary>
        /// Midpoint of the insertion and alignment points; it is the first point tried when looking
        /// for the related beam and the point used for the up/down test.
        /// </summary>
        public XYZ MiddlePosition
        {
            get
            {
                return XYZExtend.MiddlePoint(this.Position, this.AlignPosition);
            }
        }
#endregion
        /// <summary>
        /// Runs GetRelatedCurve and GetRelation afresh on every read and yields None when no curve
        /// is found.
        /// </summary>
        public RelationOptionEnum RelationOption
        {
            get
            {
                return this.GetRelation(this.RelatedCurve);
            }
        }
        private BeamPair RelatedCurve
        {
            get
            {
                return this.GetRelatedCurve();
            }
        }
        /// <summary>
        /// Compared with a line's length in GetUpRelation to choose between the midline side test
        /// and the projection test.
        /// </summary>
        private double TextLength
        {
            get
            {
                return this.Position.DistanceTo(this.AlignPosition);
            }
        }

        /// <summary>
        /// Makes up to three passes over curveList, with the test point set to MiddlePosition, then
        /// Position, then AlignPosition. Within a pass the first pair whose middle curve holds the
        /// projected point is returned. An Arc is checked with IsInArc, and any other curve is
        /// handled as a Line with IsInLine.
        /// </summary>
        private BeamPair GetRelatedCurve()
        {
            XYZ middle = MiddlePosition;
            BeamPair outward = null;
            int index = 0;
            do
            {
                foreach (BeamPair curvePair in this.curveList)
                {
                    Curve curve = curvePair.MiddleCurve;
                    XYZ vertical = curve.VerticalPoint(middle);
                    if (curve is Arc)
                    {
                        Arc arc = curve as Arc;
                        if (!vertical.IsInArc(arc))
                        {
                            continue;
                        }
                        return curvePair;
                    }
                    else
                    {
                        Line line = curve as Line;
                        if (!vertical.IsInLine(line.StartPoint(), line.EndPoint(), true))
                        {
                            continue;
                        }
                        return curvePair;
                    }
                }
                if (outward != null)
                {
                    return outward;
                }
                // index 1 switches to the insertion point, index 2 to the alignment point, and
                // index 3 ends the search with null.
                index++;
                if (index < 2)
                {
                    middle = this.Position;
                    continue;
                }
                else if (index < 3)
                {
                    middle = this.AlignPosition;
                    continue;
                }
                else
                {
                    return null;
                }
            }
            while (true);
        }

        /// <summary>
        /// Returns start, end and middle of the middle curve after NewZ. For an arc, the end with
        /// the smaller X comes first, with ties broken by the smaller Y, so the chord runs the same
        /// way whichever way the arc was drawn. Lines keep their own start-to-end order, and a null
        /// pair gives an empty list.
        /// </summary>
        private List<XYZ> GetSortXYZ(BeamPair curvePair)
        {
            List<XYZ> xyzList = new List<XYZ>();
            if (curvePair != null)
            {
                Curve curve = curvePair.MiddleCurve;
                XYZ start = curve.StartPoint().NewZ();
                XYZ end = curve.EndPoint().NewZ();
                XYZ middle = curve.MiddlePoint().NewZ();
                XYZ position = XYZExtend.MiddlePoint(this.Position, this.AlignPosition);

                if (curve.IsArc())
                {
                    if (start.X.IsLess(end.X))
                    {
                        xyzList = new List<XYZ>() { start, end, middle };
                    }
                    else if (start.X.IsEqual(end.X))
                    {
                        if (start.Y.IsLess(end.Y))
                        {
                            xyzList = new List<XYZ>() { start, end, middle };
                        }
                        else
                        {
                            xyzList = new List<XYZ>() { end, start, middle };
                        }
                    }
                    else
                    {
                        xyzList = new List<XYZ>() { end,start, middle};
                    }
                }
                else
                {
                    xyzList = new List<XYZ>() { start, end, middle};
                }
            }
            return xyzList;
        }

        /// <summary>
        /// The side is taken at the text midpoint; Up or Down then selects GetUpRelation or
        /// GetDownRelation through the three-argument overload.
        /// </summary>
        private RelationOptionEnum GetRelation(BeamPair curvePair)
        {
            if (curvePair == null)
            {
                return RelationOptionEnum.None;
            }
            Curve curve = curvePair.MiddleCurve;
            XYZ position = XYZExtend.MiddlePoint(this.Position, this.AlignPosition);
            List<XYZ> xyzList = GetSortXYZ(curvePair);
            RelationOptionEnum option = GetUpDownRelation(curve, position);
            return GetRelation(curve, xyzList,option);
        }


        /// <summary>
        /// Combines the side of a single point with an along-curve option, so Up with Left gives
        /// LeftUp and Down with Right gives RightDown. Any option other than Center, Left or Right
        /// gives None.
        /// </summary>
        private RelationOptionEnum GetRelation(Curve curve, XYZ point, RelationOptionEnum option)
        {
            RelationOptionEnum updown = GetUpDownRelation(curve, point);
            switch (updown)
            {
                case RelationOptionEnum.Up:
                    switch (option)
                    {
                        case RelationOptionEnum.Center:
                            return RelationOptionEnum.CenterUp;
                        case RelationOptionEnum.Left:
                            return RelationOptionEnum.LeftUp;
                        case RelationOptionEnum.Right:
                            return RelationOptionEnum.RightUp;
                    }
                    break;
                case RelationOptionEnum.Down:
                    switch (option)
                    {
                        case RelationOptionEnum.Center:
                            return RelationOptionEnum.CenterDown;
                        case RelationOptionEnum.Left:
                            return RelationOptionEnum.LeftDown;
                        case RelationOptionEnum.Right:
                            return RelationOptionEnum.RightDown;
                    }
                    break;
                default:
                    return RelationOptionEnum.None;

            }
            return RelationOptionEnum.None;
        }
        /// <summary>
        /// Dispatches on the side: Up and Down reach their own methods, and anything else is None.
        /// </summary>
        private RelationOptionEnum GetRelation(Curve curve, List<XYZ> xyzList,RelationOptionEnum upDownRelation)
        {
            switch (upDownRelation)
            {
                case RelationOptionEnum.Up:
                    return GetUpRelation(curve, xyzList);
                case RelationOptionEnum.Down:
                    return GetDownRelation(curve, xyzList);
                default:
                    return RelationOptionEnum.None;
            }
        }
        /// <summary>
        /// Decides, for text already known to be Up, whether it lies left of, right of, or across
        /// the curve's middle.
        /// </summary>
        private RelationOptionEnum GetUpRelation(Curve curve, List<XYZ> xyzList)
        {
            XYZ middle = curve.MiddlePoint();
            if (curve is Arc)
            {
                // For arcs, the chord between the sorted endpoints is turned a quarter turn about
                // the first endpoint. The sign of each text end's VectorProduct with that
                // direction, measured from the arc middle, tells which side of the middle that end
                // lies on. Both ends on one side give LeftUp or RightUp; otherwise the result is
                // CenterUp.
                XYZ vector = (xyzList[1] - xyzList[0]).VectorRotate(Math.PI / 2, xyzList[0]);
                XYZ vector2 = this.Position - xyzList[2];
                XYZ vector3 = this.AlignPosition - xyzList[2];
                double d = vector2.VectorProduct(vector);
                double d2 = vector3.VectorProduct(vector);

                if (d < 0 && d2 < 0)
                {
                    return RelationOptionEnum.LeftUp;
                }
                else if (d > 0 && d2 > 0)
                {
                    return RelationOptionEnum.RightUp;
                }

                return RelationOptionEnum.CenterUp;
            }
            // When the text is no longer than the line, the same side test uses the line direction
            // turned a quarter turn about Z around the start point, measured from the line
            // midpoint.
            if (this.TextLength.IsLessEq(curve.Length))
            {
                XYZ endPoint = curve.EndPoint().PointRotate(Math.PI / 2, curve.StartPoint(), XYZ.BasisZ);
                XYZ vector = (endPoint - curve.StartPoint()).Normalize();
                XYZ centerVector = vector;
                XYZ vector2 = this.Position - middle;
                XYZ vector3 = this.AlignPosition - middle;
                double d = vector2.VectorProduct(centerVector);
                double d2 = vector3.VectorProduct(centerVector);
                if (d < 0 && d2 < 0)
                {
                    return RelationOptionEnum.LeftUp;
                }
                else if (d > 0 && d2 > 0)
                {
                    return RelationOptionEnum.RightUp;
                }
                else
                {
                    // Text straddles the midline here. It is LeftUp if its insertion point is
                    // nearer the start than the middle: for a line (0,0)-(10,0) and Position
                    // (1,1), that is 1.41 to the start against 4.12 to the middle. Otherwise it is
                    // RightUp when the alignment point is nearer the end than the middle, else
                    // CenterUp.
                    double Pos_StaPoint = Position.DistanceTo(curve.StartPoint());
                    double Pos_Mid = Position.DistanceTo(middle);
                    if (Pos_StaPoint < Pos_Mid)  
                    {
                        return RelationOptionEnum.LeftUp;
                    }
                    
                    double align_Mid = AlignPosition.DistanceTo(middle);
                    double align_Endpoint= AlignPosition.DistanceTo(curve.EndPoint());
                    if (align_Mid > align_Endpoint)
                    {
                        return RelationOptionEnum.RightUp;
                    }
                    else
                    {
                        return RelationOptionEnum.CenterUp;
                    }
                }
            }
            // When the text is longer than the line, a zero distance from the curve to a projected
            // point means that end's projection lands on the line. Position landing first gives
            // LeftUp, then AlignPosition gives RightUp, and neither gives CenterUp.
            XYZ verticalPoint = curve.VerticalPoint(Position);
            XYZ verticalPoint2 = curve.VerticalPoint(AlignPosition);
            if (curve.Distance(verticalPoint).IsEqual(0))
            {
                return RelationOptionEnum.LeftUp;
            }
            if (curve.Distance(verticalPoint2).IsEqual(0))
            {
                return RelationOptionEnum.RightUp;
            }
            return RelationOptionEnum.CenterUp;
        }
        /// <summary>
        /// Ignores its arguments, so every Down text is CenterDown.
        /// </summary>
        private RelationOptionEnum GetDownRelation(Curve curve, List<XYZ> xyzList)
        {
            return RelationOptionEnum.CenterDown;
        }

        

        /// <summary>
        /// For an arc, the test flips on whether both endpoints lie below the centre's Y. With
        /// endpoints below, a point strictly inside the circle is Up and any other point Down; with
        /// endpoints level with or above the centre, the reverse holds. For a line, the sign of
        /// VectorProduct of point-minus-start with the direction decides, and a zero result, such
        /// as a point on the line, counts as Down.
        /// </summary>
        public RelationOptionEnum GetUpDownRelation(Curve curve, XYZ point)
        {
            if (curve is Arc)
            {
                Arc arc = curve as Arc;
                List<double> Y = new List<double> { curve.StartPoint().Y, curve.EndPoint().Y};
                List<double> X = new List<double> { curve.StartPoint().X, curve.EndPoint().X };
                if (Y.Max().IsLess(arc.Center.Y))
                {
                    return point.DistanceTo(arc.Center).IsLess(arc.Radius) ? RelationOptionEnum.Up : RelationOptionEnum.Down;
                }
                else
                {
                    return point.DistanceTo(arc.Center).IsLess(arc.Radius) ? RelationOptionEnum.Down : RelationOptionEnum.Up;
                }
            }
            else
            {
                XYZ first = point.Subtract(curve.StartPoint());
                XYZ second = curve.EndPoint().Subtract(curve.StartPoint());
                return first.VectorProduct(second) < 0 ? RelationOptionEnum.Up : RelationOptionEnum.Down;
            }
        }
       /// <summary>
       /// For an arc, when the segment from the point to the centre meets the unbounded chord line,
       /// the point is Up if within or on the radius, else Down; otherwise it is Up. For a line,
       /// the operands are swapped relative to GetUpDownRelation and compared with &gt; 0 instead
       /// of &lt; 0, and a zero result is Down.
       /// </summary>
       public static RelationOptionEnum GetUpRelation(Curve curve, XYZ point)
        {
            if (curve is Arc) 
            {
                Arc arc = curve as Arc;
                Line edge = PubMethodR.CreateBound(arc.StartPoint(), arc.EndPoint());
                edge.MakeUnbound();
                double arcDistance = edge.Distance(arc.Center);
                double pointDistance = edge.Distance(point);
                double distance = arc.Center.DistanceTo(point);
                Line line = PubMethodR.CreateBound(point, arc.Center);
                if (edge.IsIntersection(line))
                {
                    return distance.IsLessEq(arc.Radius) ? RelationOptionEnum.Up : RelationOptionEnum.Down;
                }
                else
                {
                    return RelationOptionEnum.Up;
                }
            }
            else
            {
                Line line = curve as Line;
                XYZ first = line.EndPoint().Subtract(line.StartPoint());
                XYZ second = point.Subtract(line.StartPoint());
                return first.VectorProduct(second) > 0 ? RelationOptionEnum.Up : RelationOptionEnum.Down;
            }
        }
    }
}
