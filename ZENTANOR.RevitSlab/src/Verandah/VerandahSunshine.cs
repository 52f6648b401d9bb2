/*
 * Outlines an L-shaped balcony from two picked lines that must meet at a right angle.
 * GetVerticalCrossPoint finds their crossing, which serves as the corner. GetCurveArray appends
 * six connected curves to the shared m_Curves, sized by a, b, c and d after conversion to internal
 * units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahSunshine : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add("a", 1000, new[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 });
            m_Table.Rows.Add("b", 2000, new[] { 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000 });
            m_Table.Rows.Add("c", 1000, new[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 });
            m_Table.Rows.Add("d", 1500, new[] { 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 });

            return m_Table;
        }

        /// <summary>
        /// 轮廓
        /// </summary>
        /// <returns></returns>
        public CurveArray GetCurveArray(LocationWay locationWay, ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();

            Line line = VerandahRectangle.PickLine(locationWay, wrapper, "选取示意图中,标注a所在直");
            if (null == line)
            {
                return null;
            }
            Line line2 = VerandahRectangle.PickLine(locationWay, wrapper, "选取另外一道直");
            if (null == line2)
            {
                return null;
            }
            XYZ xyzCorner = GetVerticalCrossPoint(line, line2);
            // A non-perpendicular pair gets a message asking for two perpendicular walls or beams,
            // chosen by locationWay, and then the empty outline rather than null.
            if (xyzCorner == null)
            {
                MessageShow.Show("请选取垂直相交的两面" + (locationWay == LocationWay.Wall ? "墙" : "梁"));
                return m_Curves;
            }

            double a = dicPara["a"].ConvertToAPI();
            double b = dicPara["b"].ConvertToAPI();
            double c = dicPara["c"].ConvertToAPI();
            double d = dicPara["d"].ConvertToAPI();
            // xyzU adds the same (b - c)/2 back, so the outline starts exactly at the crossing
            // point.
            xyzCorner = xyzCorner - (b - c) / 2 * line.Direction;
            XYZ xyzL = line.Direction.VectorRotate(-Math.PI / 2);//a的方向
            // With the corner at the origin, the line along +x, and a=1500, b=2000, c=1000, d=1000
            // mm, the outline runs: 0 to -1000, out 1500, along to 1000, back to depth 500, in to
            // 0, then back to the corner.
            XYZ xyzU = xyzCorner + 0.5 * (b - c) * line.Direction;
            XYZ xyzV;
            XYZ xyzStart = xyzU;
            {
                xyzV = xyzU - (b - c) * line.Direction;
                m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
            }

            xyzU = xyzV;
            {
                xyzV = xyzU + a * xyzL;
                m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
            }
            xyzU = xyzV;
            {
                xyzV = xyzU + b * line.Direction;
                m_Curves.Append(PubMethodR.CreateBound(xyzU, xyzV));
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
            // Counting from 0, index 1 is the a side and index 4 is the c side.
            m_Curves.Append(PubMethodR.CreateBound(xyzV, xyzStart));

            return m_Curves;
        }

        /// <summary>
        /// 墙,梁相交于点
        /// </summary>
        /// <param name="line"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static XYZ GetVerticalCrossPoint(Line line, Line line2)
        {
            XYZ xyz = null;
            // Only a right angle within DoubleExt.IsEqual counts; any other angle gives null.
            if (DoubleExt.IsEqual(line.Direction.AngleTo(line2.Direction), Math.PI / 2))
            {
                // Unbound copies let the crossing be found even when the picked segments do not
                // reach each other.
                Curve c1 = line.Clone();
                c1.MakeUnbound();
                Curve c2 = line2.Clone();
                c2.MakeUnbound();

                xyz = c1.GetIntersection(c2);
            }

            return xyz;
        }
        /// <summary>
        /// 跳过截面(第二条直线的起点)
        /// </summary>
        public int OutSideStart { get { return 1; } }
        /// <summary>
        /// 跳过截面(第二条直线的终点)
        /// </summary>
        public int OutSideEnd { get { return 4; } }
    }
}
