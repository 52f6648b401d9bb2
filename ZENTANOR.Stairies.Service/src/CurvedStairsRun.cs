using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 弧形梯段。Like a straight run it starts on the X axis between X = 0 and X = width, heading
    /// +Y, but it turns about a centre on the X axis: at -innerRadius (turning left, anticlockwise)
    /// or at width + innerRadius (clockwise). The risers are one tread depth apart on the walk
    /// line, which runs midway across the run.
    /// </summary>
    public class CurvedStairsRun : BaseStairsRun
    {
        private readonly int m_riserNumber;
        private readonly int m_treadNumber;
        private readonly double m_treadDepth;
        private readonly double m_innerRadius;
        private readonly bool m_clockWise;
        private readonly Autodesk.Revit.Creation.Application m_appCreate;
        private double m_width;

        public CurvedStairsRun(int riserNumber, int offsetRiserNumber, double baseElevation, double treadDepth, double runWidth,
            double innerRadius, bool clockWise, Autodesk.Revit.Creation.Application appCreate, Transform transform)
            : base(baseElevation, transform)
        {
            m_riserNumber = riserNumber;
            m_treadNumber = riserNumber + offsetRiserNumber;
            m_treadDepth = treadDepth;
            m_width = runWidth;
            m_innerRadius = innerRadius;
            m_clockWise = clockWise;
            m_appCreate = appCreate;
        }

        public override double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private XYZ Center
        {
            get { return m_clockWise ? new XYZ(m_width + m_innerRadius, 0, 0) : new XYZ(-m_innerRadius, 0, 0); }
        }

        private double PathRadius
        {
            get { return m_innerRadius + m_width / 2; }
        }

        /// <summary>
        /// The angle turned after the given length of walk line.
        /// </summary>
        private double AngleAt(double pathLength)
        {
            return pathLength / PathRadius;
        }

        private double EndAngle
        {
            get { return AngleAt(m_treadNumber * m_treadDepth); }
        }

        /// <summary>
        /// The point at the angle, the given distance from the centre.
        /// </summary>
        private XYZ PointAt(double radius, double angle)
        {
            var xDirection = m_clockWise ? -XYZ.BasisX : XYZ.BasisX;
            return Center + (xDirection * Math.Cos(angle) + XYZ.BasisY * Math.Sin(angle)) * radius;
        }

        /// <summary>
        /// The edge across the run at the angle, from the side at X = width to the side at X = 0.
        /// </summary>
        private Line EdgeAt(double angle)
        {
            var rightRadius = m_clockWise ? m_innerRadius : m_innerRadius + m_width;
            var leftRadius = m_clockWise ? m_innerRadius + m_width : m_innerRadius;
            return PubMethodR.CreateBound(PointAt(rightRadius, angle), PointAt(leftRadius, angle));
        }

        private Arc ArcAt(double radius)
        {
            var xDirection = m_clockWise ? -XYZ.BasisX : XYZ.BasisX;
            var plane = m_appCreate.NewPlane(xDirection, XYZ.BasisY, Center);
            return PubMethodR.NewArc(plane, radius, 0, EndAngle);
        }

        public override IList<Curve> GetStairsPath()
        {
            return new List<Curve> { Transform(ArcAt(PathRadius)) };
        }

        public override Curve GetFirstCurve()
        {
            return Transform(EdgeAt(0));
        }

        public override Curve GetLastCurve()
        {
            return Transform(EdgeAt(EndAngle));
        }

        public override XYZ GetRunEndPoint()
        {
            return GetLastCurve().StartPoint();
        }

        public override XYZ GetRunEndPointOther()
        {
            return GetLastCurve().EndPoint();
        }

        public override StairsRun CreateStairsRun(Document document, ElementId stairsId)
        {
            var stairs = (Stairs)document.GetElement(stairsId);
            var boundary = new List<Curve> { ArcAt(m_innerRadius), ArcAt(m_innerRadius + m_width) };
            var risers = new List<Curve>();
            for (var i = 0; i < m_riserNumber; i++)
            {
                risers.Add(EdgeAt(AngleAt(i * m_treadDepth)));
            }
            m_stairsRun = StairsRun.CreateSketchedRun(document, stairsId, m_BaseElevation - stairs.BaseElevation,
                Transform(boundary), Transform(risers), GetStairsPath());
            return m_stairsRun;
        }
    }
}
