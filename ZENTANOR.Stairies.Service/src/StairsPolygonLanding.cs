using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace ZENTANOR.Stairies.Service
{
    /// <summary>
    /// 多边形休息平台，边界由调用者给出。
    /// </summary>
    public class StairsPolygonLanding : IStairsLanding
    {
        private readonly CurveLoop m_boundary;
        private readonly double m_landingElevation;

        public StairsPolygonLanding(CurveLoop boundary, double landingElevation)
        {
            m_boundary = boundary;
            m_landingElevation = landingElevation;
        }

        public CurveLoop GetLandingBoundary()
        {
            return m_boundary;
        }

        public double GetLandingBaseElevation()
        {
            return m_landingElevation;
        }

        public StairsLanding CreateStairsLanding(Document document, ElementId stairsId)
        {
            return StairsLanding.CreateSketchedLanding(document, stairsId, m_boundary, m_landingElevation);
        }
    }
}
