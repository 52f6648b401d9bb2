using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 矩形休息平台。The rectangle, square to the run direction, that covers both edges of the
    /// runs it joins and reaches at least the landing length along the run direction and the
    /// landing width across it, from the edges' nearest side.
    /// </summary>
    public class StairsRectangleStraightLanding : IStairsLanding
    {
        private readonly Line m_riser1Line;
        private readonly Line m_riser2Line;
        private readonly XYZ m_runDirection;
        private readonly double m_landingElevation;
        private readonly double m_landingWidth;
        private readonly double m_landingLength;

        public StairsRectangleStraightLanding(Line riser1Line, Line riser2Line, XYZ runDirection, double landingElevation, double landingWidth, double landingLength)
        {
            m_riser1Line = riser1Line;
            m_riser2Line = riser2Line;
            m_runDirection = runDirection;
            m_landingElevation = landingElevation;
            m_landingWidth = landingWidth;
            m_landingLength = landingLength;
        }

        public CurveLoop GetLandingBoundary()
        {
            var along = m_runDirection.NewZ(0).Normalize();
            var across = XYZ.BasisZ.CrossProduct(along);
            var origin = m_riser1Line.StartPoint().NewZ(0);
            var points = new[] { m_riser1Line.StartPoint(), m_riser1Line.EndPoint(), m_riser2Line.StartPoint(), m_riser2Line.EndPoint() }
                .Select(p => p.NewZ(0) - origin).ToList();
            var minAlong = points.Min(p => p.DotProduct(along));
            var maxAlong = Math.Max(points.Max(p => p.DotProduct(along)), minAlong + m_landingLength);
            var minAcross = points.Min(p => p.DotProduct(across));
            var maxAcross = Math.Max(points.Max(p => p.DotProduct(across)), minAcross + m_landingWidth);

            var p1 = origin + along * minAlong + across * minAcross;
            var p2 = origin + along * maxAlong + across * minAcross;
            var p3 = origin + along * maxAlong + across * maxAcross;
            var p4 = origin + along * minAlong + across * maxAcross;
            var loop = new CurveLoop();
            loop.Append(PubMethodR.CreateBound(p1, p2));
            loop.Append(PubMethodR.CreateBound(p2, p3));
            loop.Append(PubMethodR.CreateBound(p3, p4));
            loop.Append(PubMethodR.CreateBound(p4, p1));
            return loop;
        }

        public double GetLandingBaseElevation()
        {
            return m_landingElevation;
        }

        public StairsLanding CreateStairsLanding(Document document, ElementId stairsId)
        {
            return StairsLanding.CreateSketchedLanding(document, stairsId, GetLandingBoundary(), GetLandingBaseElevation());
        }
    }
}
