/*
 * Builds verandah outlines from one picked wall or beam edge. PickLine chooses the wall or beam
 * picker by LocationWay, and each picker returns a line that starts at the picked spot. Each
 * shape's GetCurveArray centres a span b on that line's start point, extends depth a along the
 * line direction rotated by −π/2, and closes the outline with straight, arc or rounded-corner
 * edges. GetSectionPara fills the inherited table, and GetCurveArray refills the inherited
 * m_Curves, so the next call on the same instance clears and rewrites a loop it returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahRectangle : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            // Each row is name, default and allowed values; GetCurveArray uses a as the depth out
            // from the picked edge and b as the span along it.
            m_Table.Rows.Add(new object[] { "a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
            m_Table.Rows.Add(new object[] { "b", 2000, new int[] { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000 } });

            return m_Table;

        }
        /// <summary>
        /// Returns null if the pick is cancelled, otherwise a four-edge loop; with b 2000 the first
        /// edge runs from start+1000·dir to start−1000·dir, centred on the picked line's start.
        /// </summary>
        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            Line curve0 = PickLine(locationWay, wrapper, "请拾取直");
            if (curve0 == null)
            {
                return null;
            }
            if (null != curve0)
            {
                double a = dicPara["a"].ConvertToAPI();
                double b = dicPara["b"].ConvertToAPI();
                // v0 is the line direction turned by −π/2; every depth offset moves along it.
                XYZ v0 = curve0.Direction.VectorRotate(-Math.PI / 2);

                XYZ ptStart = curve0.StartPoint() + 0.5 * b * curve0.Direction;
                XYZ ptEnd;
                XYZ ptFirst = ptStart;

                ptEnd = ptStart - b * curve0.Direction;//矩形右端点

                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//右端线
                ptStart = ptEnd;//移动
                ptEnd = ptStart + a * v0;//矩形下部点
                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//右下线
                ptStart = ptEnd;//移动
                ptEnd = ptStart + b * curve0.Direction;//矩形左下角
                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//左下线
                //最后一条
                m_Curves.Append(PubMethodR.CreateBound(ptEnd, ptFirst));
            }
            return m_Curves;
        }

        /// <summary>
        /// Returns null when the pick is cancelled, the element is not a Wall, or its side curve is
        /// not a Line.
        /// </summary>
        public static Line PickWallExteriorLine(ExternalDataWrapper wrapper, string msg)
        {
            Reference pickRW = wrapper.UIApp.PickReference(msg, SelectionFilters.Wall, ObjectType.Element);
            Line curve = null;
            if (pickRW != null)
            {
                XYZ pt = pickRW.GlobalPoint;
                Element ele = wrapper.Doc.GetElement(pickRW) as Wall;
                Wall basewall = ele as Wall;
                if (null != basewall)
                {
                    curve = basewall.GetSideCurve(SideTypes.基准面外测) as Line;
                    if (null != curve)
                    {
                        // The pick point is projected onto the wall's side curve and dropped to Z
                        // 0; the new line starts there, takes the side curve's length, and points
                        // along the wall orientation turned by π/2.
                        pt = curve.Project(pt).XYZPoint.NewZ(0);
                        XYZ v0 = basewall.Orientation.VectorRotate(Math.PI / 2);
                        curve = PubMethodR.CreateBound(pt, pt + curve.Length * v0);
                    }
                }
            }
            return curve;
        }

        /// <summary>
        /// Needs two picks, the beam and then a point on the verandah side; cancelling the second
        /// returns null.
        /// </summary>
        public static Line PickBeamExteriorLine(ExternalDataWrapper wrapper, string msg)
        {
            Reference pickRW = wrapper.UIApp.PickReference(msg, SelectionFilters.BeamLine, ObjectType.Element);
            Line curve = null;
            if (pickRW != null)
            {
                XYZ pt = wrapper.UIApp.PickPointT("选择阳台所在边");
                if (pt == null)
                {
                    return curve;
                }

                FamilyInstance ele = wrapper.Doc.GetElement(pickRW) as FamilyInstance;
                if (ele != null)
                {
                    curve = ele.GetLocationCurve() as Line;
                    // The start point is the beam pick projected onto the location line and raised
                    // to the top of the beam's bounding box.
                    XYZ pt0 = curve.Project(pickRW.GlobalPoint).XYZPoint.NewZ(ele.get_BoundingBox(null).Max.Z);
                    // The horizontal unit vector from the beam line to the side point, turned by
                    // π/2, sets the direction, so the picked side decides the line's orientation.
                    XYZ v0 = pt.Subtract(curve.Project(pt).XYZPoint).NewZ(0).Normalize().VectorRotate(Math.PI / 2);

                    curve = PubMethodR.CreateBound(pt0, pt0 + curve.Length * v0);
                }
            }
            return curve;
        }

        /// <summary>
        /// Any LocationWay other than Wall goes to the beam picker; the prompt gets a beam or wall
        /// suffix.
        /// </summary>
        public static Line PickLine(LocationWay lw, ExternalDataWrapper wrapper, string msg = "")
        {
            if (LocationWay.Wall != lw)
            {
                return PickBeamExteriorLine(wrapper, msg + "梁...");
            }
            return PickWallExteriorLine(wrapper, msg + "墙...");
        }

        /// <summary>
        /// Fixed indices into the GetCurveArray loop: 1 through 3 are every edge except edge 0,
        /// which lies on the picked line.
        /// </summary>
        public int OutSideStart { get { return 1; } }
        public int OutSideEnd { get { return 3; } }

    }


    public class VerandahLineArc : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add(new object[] { "a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
            m_Table.Rows.Add(new object[] { "b", 2000, new int[] { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000 } });
            m_Table.Rows.Add(new object[] { "c", 200, new int[] { 200, 300, 400, 500, 600, 700, 800, 900, 1000 } });

            return m_Table;

        }
        /// <summary>
        /// Same first two edges as the rectangle; the far side is an arc from the depth-a corner to
        /// pt1 through the chord midpoint pushed c further along v0, so a 1000 with c 200 puts the
        /// arc's middle at depth 1200.
        /// </summary>
        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            Line curve0 = VerandahRectangle.PickLine(locationWay, wrapper, "请拾取直");
            if (curve0 == null)
            {
                return null;
            }
            if (null != curve0)
            {
                double a = dicPara["a"].ConvertToAPI();
                double b = dicPara["b"].ConvertToAPI();
                double c = dicPara["c"].ConvertToAPI();
                XYZ v0 = curve0.Direction.VectorRotate(-Math.PI / 2);

                XYZ ptStart = curve0.StartPoint() + 0.5 * b * curve0.Direction;
                XYZ ptEnd;
                XYZ ptFirst = ptStart;

                ptEnd = ptStart - b * curve0.Direction;//矩形右端点

                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//右端线
                ptStart = ptEnd;//移动
                ptEnd = ptStart + a * v0;//矩形下部点
                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//右下线
                ptStart = ptEnd;//移动

                // pt1 is the other far corner, at depth a from ptFirst.
                XYZ pt1 = ptFirst + a * v0;
                ptEnd = (ptStart + pt1) / 2 + c * v0;

                m_Curves.Append(PubMethodR.NewArc(ptStart, pt1, ptEnd));
                //最后一条
                m_Curves.Append(PubMethodR.CreateBound(pt1, ptFirst));
            }
            return m_Curves;
        }

        /// <summary>
        /// This loop also has four curves, so 1–3 again leave out only edge 0.
        /// </summary>
        public int OutSideStart { get { return 1; } }

        public int OutSideEnd { get { return 3; } }
    }

    public class VerandahCircleCorner : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add(new object[] { "a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
            m_Table.Rows.Add(new object[] { "b", 2000, new int[] { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000 } });
            m_Table.Rows.Add(new object[] { "R", 400, new int[] { 400, 500, 600, 700 } });


            return m_Table;

        }
        /// <summary>
        /// Builds six edges: top, a side of a−R, a corner arc of radius R, a bottom of b−2R, a
        /// second arc and a closing side of a−R; with a 1000, b 2000 and R 400 the straights are
        /// 600, 1200 and 600.
        /// </summary>
        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            Line curve0 = VerandahRectangle.PickLine(locationWay, wrapper, "请拾取直");
            if (curve0 == null)
            {
                return null;
            }
            if (null != curve0)
            {
                double a = dicPara["a"].ConvertToAPI();
                double b = dicPara["b"].ConvertToAPI();
                double R = dicPara["R"].ConvertToAPI();
                XYZ v0 = curve0.Direction.VectorRotate(-Math.PI / 2);

                XYZ ptStart = curve0.StartPoint() + 0.5 * b * curve0.Direction;
                XYZ ptEnd;
                XYZ ptFirst = ptStart;

                ptEnd = ptStart - b * curve0.Direction;//矩形右端点

                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//右端线
                ptStart = ptEnd;//移动
                ptEnd = ptStart + (a - R) * v0;//矩形下部点
                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//右下线
                ptStart = ptEnd;//移动

                // The arc ends R along v0 and R along the line direction; pp first holds the arc
                // centre, then moves R toward the chord midpoint to give a point on the arc for
                // NewArc.
                ptEnd = ptStart + R * v0 + R * curve0.Direction;
                XYZ pp = ptStart + R * curve0.Direction;
                pp = pp + R * ((ptStart + ptEnd) / 2 - pp).Normalize();

                m_Curves.Append(PubMethodR.NewArc(ptStart, ptEnd, pp));
                ptStart = ptEnd;//移动

                ptEnd = ptStart + (b - 2 * R) * curve0.Direction;
                m_Curves.Append(PubMethodR.CreateBound(ptStart, ptEnd));//底部线
                ptStart = ptEnd;//移动
                ptEnd = ptStart + R * curve0.Direction - R * v0;
                // The second arc's centre lies R back along v0 from the bottom line's end,
                // mirroring the first corner.
                pp = ptStart - R * v0;
                pp = pp + R * ((ptStart + ptEnd) / 2 - pp).Normalize();
                m_Curves.Append(PubMethodR.NewArc(ptStart, ptEnd, pp));
                //最后一条
                m_Curves.Append(PubMethodR.CreateBound(ptEnd, ptFirst));
            }
            return m_Curves;
        }

        public int OutSideStart { get { return 1; } }

        /// <summary>
        /// Six curves here, so indices 1–5 cover every edge except edge 0 on the picked line.
        /// </summary>
        public int OutSideEnd { get { return 5; } }
    }
}
