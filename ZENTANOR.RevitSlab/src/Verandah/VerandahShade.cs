/*
 * Builds a rectangular verandah outline from two picked wall or beam lines. The rectangle runs b
 * along the first line from the point where the two lines cross and reaches a out on the
 * perpendicular. A failed pick of either line returns null. When GetVerticalCrossPoint finds no
 * point, a message is shown and an empty curve array is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahShade : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add(new object[] { "a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
            m_Table.Rows.Add(new object[] { "b", 2000, new int[] { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000 } });
            return m_Table;
        }

        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            Line l1 = VerandahRectangle.PickLine(locationWay, wrapper, "选取示意图中,标注a所在直");
            if (null == l1)
            {
                return null;
            }
            Line l2 = VerandahRectangle.PickLine(locationWay, wrapper, "选取另外一道直");
            if (null == l2)
            {
                return null;
            }

            XYZ p2 = VerandahSunshine.GetVerticalCrossPoint(l1, l2);
            if (null == p2)
            {
                (locationWay == LocationWay.Wall ? "请选取垂直相交的两面墙" : "请选取垂直相交的两面梁").Show();
                return m_Curves;
            }
            double a = dicPara["a"].ConvertToAPI();
            double b = dicPara["b"].ConvertToAPI();
            // Shifting the crossing point by b/2, then px1 by another b/2, puts px1 at the
            // crossing point plus b along l1 and px2 back on the crossing point. For example, b =
            // 2000 gives a first edge of 2000 that ends at the crossing.
            p2 = p2 + b / 2.0 * l1.Direction;
            // The depth direction comes from l1 alone; l2 only fixes the crossing point.
            XYZ p1 = l1.Direction.VectorRotate(-Math.PI / 2);
            XYZ px1 = p2 + 0.5 * b * l1.Direction;
            // px3 keeps the first corner for the closing edge.
            XYZ px2,px3 = px1;
            px2 = px1 - b * l1.Direction;
            m_Curves.Append(PubMethodR.CreateBound(px1,px2));
            px1 = px2;px2 = px1 + a*p1;
            m_Curves.Append(PubMethodR.CreateBound(px1,px2));
            px1 = px2;px2 = px1 + b * l1.Direction;
            m_Curves.Append(PubMethodR.CreateBound(px1, px2));
            m_Curves.Append(PubMethodR.CreateBound(px2, px3));
            return m_Curves;
        }


        public int OutSideStart
        {
            get
            {
                // In append order, indices 2 and 3 are the far b-long edge and the closing a-long
                // side.
                return 2;
            }
        }

        public int OutSideEnd
        {
            get
            {
                return 3;
            }
        }
    }
}
