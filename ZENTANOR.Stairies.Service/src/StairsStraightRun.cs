using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 直梯段。In its own coordinates the run starts on the X axis, spans X from 0 to the width and
    /// climbs along +Y; the transform places it. It has riserNumber risers, one tread depth apart,
    /// and riserNumber + offsetRiserNumber treads, so an offset of -1 ends the run with a riser and
    /// an offset of 0 with a tread.
    /// </summary>
    public class StairsStraightRun : BaseStairsRun
    {
        private readonly int m_riserNumber;
        private readonly int m_treadNumber;
        private readonly double m_treadDepth;
        private double m_width;

        public StairsStraightRun(int riserNumber, int offsetRiserNumber, double baseElevation, double treadDepth, double width, Transform transform)
            : base(baseElevation, transform)
        {
            m_riserNumber = riserNumber;
            m_treadNumber = riserNumber + offsetRiserNumber;
            m_treadDepth = treadDepth;
            m_width = width;
        }

        public override double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        private double Length
        {
            get { return m_treadNumber * m_treadDepth; }
        }

        public override IList<Curve> GetStairsPath()
        {
            return new List<Curve> { Transform(PubMethodR.CreateBound(new XYZ(m_width / 2, 0, 0), new XYZ(m_width / 2, Length, 0))) };
        }

        /// <summary>
        /// The start edge, drawn from the right side (X = width) to the left side.
        /// </summary>
        public override Curve GetFirstCurve()
        {
            return Transform(PubMethodR.CreateBound(new XYZ(m_width, 0, 0), XYZ.Zero));
        }

        /// <summary>
        /// The end edge, drawn like the start edge from the right side to the left side.
        /// </summary>
        public override Curve GetLastCurve()
        {
            return Transform(PubMethodR.CreateBound(new XYZ(m_width, Length, 0), new XYZ(0, Length, 0)));
        }

        public override XYZ GetRunEndPoint()
        {
            return Transform(new XYZ(m_width, Length, 0));
        }

        public override XYZ GetRunEndPointOther()
        {
            return Transform(new XYZ(0, Length, 0));
        }

        public override StairsRun CreateStairsRun(Document document, ElementId stairsId)
        {
            var stairs = (Stairs)document.GetElement(stairsId);
            var boundary = new List<Curve>
            {
                PubMethodR.CreateBound(XYZ.Zero, new XYZ(0, Length, 0)),
                PubMethodR.CreateBound(new XYZ(m_width, 0, 0), new XYZ(m_width, Length, 0))
            };
            var risers = new List<Curve>();
            for (var i = 0; i < m_riserNumber; i++)
            {
                risers.Add(PubMethodR.CreateBound(new XYZ(m_width, i * m_treadDepth, 0), new XYZ(0, i * m_treadDepth, 0)));
            }
            m_stairsRun = StairsRun.CreateSketchedRun(document, stairsId, m_BaseElevation - stairs.BaseElevation,
                Transform(boundary), Transform(risers), GetStairsPath());
            return m_stairsRun;
        }
    }
}
