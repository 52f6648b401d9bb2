/*
 * Builds a closed eight-edge verandah outline from one picked wall or beam line. The outline is a
 * rectangle as wide as the line and a-d deep, fronted by a band d deep that overhangs by c at each
 * side. GetSectionPara offers a, c and d with their defaults and allowed values. GetCurveArray
 * walks the outline edge by edge, each edge starting where the previous one ended, and the outside
 * properties mark the front band's edges.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahKnaggy : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add(new object[] { "a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
            m_Table.Rows.Add(new object[] { "c", 300, new int[] { 200, 300, 400, 500, 600, 700, 800, 900, 1000 } });
            m_Table.Rows.Add(new object[] { "d", 600, new int[] { 600, 700, 800, 900, 1000, 1100, 1200 } });
            return m_Table;
        }

        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            // Walls are picked through VerandahConcave's picker and beams through
            // VerandahRectangle's.
            Line l1 = locationWay == LocationWay.Wall ? VerandahConcave.PickWallExteriorLine(wrapper, "点取三面墙的中间墙...") : VerandahRectangle.PickLine(locationWay, wrapper, "请拾取三面梁的中间直");
            if (null == l1)
            {
                return null;
            }
            if (null != l1)
            {
                double a = dicPara["a"].ConvertToAPI();
                double c = dicPara["c"].ConvertToAPI();
                // b is the front width: the picked length plus the overhang c at both ends.
                double b = 2 * c + l1.Length;
                double d = dicPara["d"].ConvertToAPI();
                // With a not larger than d the outline stays empty: nothing is built and the next
                // pick follows.
                if (a <= d)
                {
                    return m_Curves;
                }
                XYZ l2 = l1.Direction.VectorRotate(-Math.PI / 2);
                XYZ px1 = l1.StartPoint() + 0.5 * (b - 2 * c) * l1.Direction;
                // px3 keeps the first corner so the last edge can close the loop.
                XYZ px2,px3 = px1;
                px2 = px1 - (b-2*c) * l1.Direction;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                // With a = 1000, c = 300, d = 600 and a 3000 line, b = 3600. The edges run 3000
                // back, 400 out, 300 sideways, 600 out, 3600 across, 600 in and 300 sideways, then
                // 400 back to px3.
                px1 = px2;px2 = px1+(a-d)*l2;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                px1 = px2;px2 = px1 - c * l1.Direction;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                px1 = px2;px2 = px1 + d * l2;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                px1 = px2;px2 = px1+b*l1.Direction;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                px1 = px2;px2 = px1 - d * l2;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                px1 = px2;px2 = px1 - c * l1.Direction;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                m_Curves.Append(PubMethodR.CreateBound(px2, px3));
            }
            return m_Curves;
        }


        public int OutSideStart
        {
            get
            {
                // In append order, indices 3 to 5 are the two d-long sides and the b-long front
                // edge.
                return 3;
            }
        }

        public int OutSideEnd
        {
            get
            {
                return 5;
            }
        }
    }
}
