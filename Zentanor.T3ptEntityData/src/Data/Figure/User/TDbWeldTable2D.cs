/*
 * Carries the data for drawing a two-dimensional weld annotation: a list of start points and an
 * end point, a list of weld points, a text style with text and line layer ids, a scale, and a
 * large set of flags, dimensions and integer codes for the weld. Initialize, run by the
 * constructor, creates the point lists, end point and text style and empties the weld number;
 * every flag stays false and every other number zero until a caller sets it.
 */
using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Ge;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;


namespace Zentanor.T3ptEntityData.Data.Figure.User
{
    public class TDbWeldTable2D
    {
        public TDbWeldTable2D()
        {
            Initialize();
        }

        public void Initialize()
        {
            // Both lists start empty rather than null, so callers can add start points and weld
            // points without a null check.
            mptStartArray = new List<TDbPoint>();
            mWeldPntArr = new List<TDbFigureWeldPoint>();
            mptEnd = new TDbPoint();
            mtextStyle = new TDbTextInfo();
            m_strWeldNum = "";
        }

        public Int32 idTextStyle { get; set; }
        public Int32 idLayerText { get; set; }
        public Int32 idLayerLine { get; set; }
        public Int32 midData { get; set; }
        public List<TDbPoint> mptStartArray { get; set; }
        public List<TDbFigureWeldPoint> mWeldPntArr { get; set; }
        public TDbPoint mptEnd { get; set; }
        /// <summary>
        /// mdScale is not set by Initialize and so begins at zero.
        /// </summary>
        public double mdScale { get; set; }
        public TDbTextInfo mtextStyle { get; set; }
        public Int64 m_nWeldStyle { get; set; }
        public Boolean m_bScene { get; set; }
        public Boolean m_bDouble { get; set; }
        public Boolean m_bNum { get; set; }
        public string m_strWeldNum { get; set; }
        public double m_dblWeldHF { get; set; }
        public Boolean m_bRound { get; set; }
        public double m_dblWeldP { get; set; }
        public double m_dblWeldB { get; set; }
        public double m_dblWeldA { get; set; }
        public double m_dblWeldA1 { get; set; }
        public Boolean m_bSame { get; set; }
        public Boolean m_bArc { get; set; }
        public Int64 m_nDirect { get; set; }
        public Boolean m_bLineDist { get; set; }
        public double m_dLineDist { get; set; }
        public Boolean m_bA1 { get; set; }
        public double m_dblWeldA2 { get; set; }
        public double m_dblWeldL { get; set; }
        public double m_dblWeldE { get; set; }
        public Int64 m_Weld_Grade { get; set; }
        public Int64 m_MembType { get; set; }
        public Int64 m_GrooveShape { get; set; }
        public Int64 m_TechType { get; set; }
        public Int64 m_PosType { get; set; }
        public Int64 m_CushionType { get; set; }
        public Int64 m_SideType { get; set; }
    }
}
