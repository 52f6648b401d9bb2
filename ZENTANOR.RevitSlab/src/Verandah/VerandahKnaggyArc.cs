/*
 * Outlines a balcony on one picked wall or beam line: a strip of depth a-d along the line, then a
 * part of depth d that is widened by c at each end and closed by an arc. GetCurveArray clears the
 * shared m_Curves, converts the table values to internal units and appends eight connected curves
 * to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahKnaggyArc : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add("a", 1000, new[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 });
            m_Table.Rows.Add("c", 300, new[] { 200, 300, 400, 500, 600, 700, 800, 900, 1000 });
            m_Table.Rows.Add("d", 600, new[] { 600, 700, 800, 900, 1000, 1100, 1200 });
            m_Table.Rows.Add("e", 200, new[] { 200, 300, 400, 500 });

            return m_Table;
        }

        /// <summary>
        /// 轮廓
        /// </summary>
        /// <returns></returns>
        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();

            Line line = locationWay == LocationWay.Wall ? VerandahConcave.PickWallExteriorLine(wrapper, "点取三面墙的中间墙...") : VerandahRectangle.PickLine(locationWay, wrapper, "请拾取三面梁的中间直");

            // null means no line was picked, which is different from the empty outline returned
            // below.
            if (null == line)
            {
                return null;
            }

            if (null != line)
            {
                double a = dicPara["a"].ConvertToAPI();
                double c = dicPara["c"].ConvertToAPI();
                // aa is the outer length, the line plus c at each end.
                double aa = 2 * c + line.Length;
                double d = dicPara["d"].ConvertToAPI();
                double e = dicPara["e"].ConvertToAPI();
                // With a not larger than d the outline stays empty: nothing is built and the next
                // pick follows.
                if (a <= d)
                {
                    return m_Curves;
                }

                XYZ xyzL = line.Direction.VectorRotate(-Math.PI / 2);//a的方向
                // Since aa - 2c equals the line length, the outline starts at the line's midpoint.
                // With a line from x=0 to 3000 mm and a=1000, c=300, d=600, e=200, the outline
                // runs: 1500 to -1500, out 400, to -1800, out to depth 1000, arc to 1800, back to
                // depth 400, to 1500, then back to the start.
                XYZ xyzTemp = line.StartPoint() + 0.5 * (aa - 2 * c) * line.Direction;
                XYZ xyzU = xyzTemp;
                XYZ xyzV;
                XYZ xyzStart = xyzU;
                {
                    xyzV = xyzU - (aa - 2 * c) * line.Direction;
                    m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
                }

                xyzU = xyzV;
                {
                    xyzV = xyzU + (a - d) * xyzL;
                    m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
                }
                xyzU = xyzV;
                {
                    xyzV = xyzU - c * line.Direction;
                    m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
                }
                xyzU = xyzV;
                {
                    xyzV = xyzU + d * xyzL;
                    m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
                }
                xyzU = xyzV;
                {
                    xyzV = xyzU + aa * line.Direction;
                    // xyzV1 lies e beyond the chord's midpoint along xyzL and is passed to NewArc
                    // along with both ends.
                    XYZ xyzV1 = (xyzU + xyzV) / 2 + e * xyzL;
                    m_Curves.Append(PubMethodR.NewArc(xyzU, xyzV, xyzV1));
                }
                xyzU = xyzV;
                {
                    xyzV = xyzU - d * xyzL;
                    m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
                }
                xyzU = xyzV;
                {
                    xyzV = xyzU - c * line.Direction;
                    m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
                }
                // This eighth curve closes the loop. Counting from 0, indices 3 and 5 are the
                // d-long sides on either side of the arc.
                m_Curves.Append(PubMethodR.CreateBound(xyzV, xyzStart));
            }
            return m_Curves;
        }


        /// <summary>
        /// 跳过截面(第二条直线的起点)
        /// </summary>
        public int OutSideStart { get { return 3; } }
        /// <summary>
        /// 跳过截面(第二条直线的终点)
        /// </summary>
        public int OutSideEnd { get { return 5; } }
    }
}
