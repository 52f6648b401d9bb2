/*
 * Describes a verandah outline made of a straight chord and an arc. GetSectionPara fills the
 * inherited m_Table with the editable parameters a and b, their defaults and their allowed values.
 * GetCurveArray turns those values and one picked line into two curves held in the inherited
 * m_Curves.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahCircleArc : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            // Each row is name, default value and allowed values; b sets the chord length and a
            // sets how far the arc's third point lies from the chord.
            m_Table.Rows.Add(new object[] { "a", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
            m_Table.Rows.Add(new object[] { "b", 2000, new int[] { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000 } });
            return m_Table;
        }

        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            Line l1 = VerandahRectangle.PickLine(locationWay, wrapper, "请拾取直");
            if (null == l1)
            {
                // A failed pick yields null rather than an empty array.
                return null;
            }
            if (null != l1)
            {
                double a = dicPara["a"].ConvertToAPI();
                double b = dicPara["b"].ConvertToAPI();
                XYZ l2 = l1.Direction.VectorRotate(-Math.PI/2);
                // The chord is centred on the line's start point. With b = 2000, px1 and px2 lie
                // 1000 to either side of it, so px12 is that start point and px3 sits a beyond it
                // on the perpendicular.
                XYZ px1 = l1.StartPoint() + 0.5 * b * l1.Direction;
                XYZ px2 = px1 - b * l1.Direction;
                m_Curves.Append(PubMethodR.CreateBound(px1, px2));
                XYZ px12 = (px1 + px2) / 2;
                XYZ px3 = px12 + a * l2;
                // Appended second, the arc is at index 1 of the array, the value both outside
                // properties return.
                m_Curves.Append(PubMethodR.NewArc(px2,px1,px3));
            }
            return m_Curves;
        }


        public int OutSideStart
        {
            get
            {
                return 1;
            }
        }

        public int OutSideEnd
        {
            get
            {
                return 1;
            }
        }
    }
}
