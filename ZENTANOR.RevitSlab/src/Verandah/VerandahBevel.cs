/*
 * Supplies parameter choices and a plan outline for a chamfered slab edge. GetSectionPara lists
 * the options for a, b and c, and GetCurveArray turns the chosen values into a closed loop built
 * off a picked line. Both methods clear and refill the inherited m_Table and m_Curves.
 */
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class VerandahBevel : VerandahInit, IVerandah
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();

            // Each row is a name, a default value and the array of choices offered in the grid's
            // drop-down.
            m_Table.Rows.Add(new object[] { "a", 1000,  new int[] {   600,   700,   800,   900,  1000,  1100,  1200,  1300,  1400,  1500 } });
            m_Table.Rows.Add(new object[] { "b", 2000,  new int[] {  1000,  1100,  1200,  1300,  1400,  1500,  1600,  1700,  1800,  1900,  2000 } });
            m_Table.Rows.Add(new object[] { "c", 200,   new int[] {   200,   300,   400,   500 } });

            return m_Table;
        }

        public CurveArray GetCurveArray(LocationWay locationWay, RevitBaseDll.Extends.ExternalDataWrapper wrapper, Dictionary<string, double> dicPara)
        {
            m_Curves.Clear();
            Line l = VerandahRectangle.PickLine(locationWay, wrapper, "请拾取直");
            if (null == l)
                return null;
            if (null != l)
            {
                double A = dicPara["a"].ConvertToAPI();
                double B = dicPara["b"].ConvertToAPI();
                double C = dicPara["c"].ConvertToAPI();

                XYZ vector = l.Direction.VectorRotate(-System.Math.PI / 2);

                // The base edge is centred on the line's start, running from start+B/2 back to
                // start−B/2. For example, with a=1000, b=2000 and c=200, the loop rises 800, cuts
                // a 200×200 corner, crosses 1600, cuts the other corner and drops 800 to close at
                // p2.
                XYZ p = 0.5 * B * l.Direction + l.StartPoint();
                XYZ p0, p1;
                XYZ p2 = p;
                p0 = p - B * l.Direction;

                m_Curves.Append(PubMethodR.CreateBound(p, p0));

                p = p0;
                p0 = p + (A - C) * vector;
                m_Curves.Append(PubMethodR.CreateBound(p, p0));

                p = p0;
                p0 = p + C * vector + C * l.Direction;
                m_Curves.Append(PubMethodR.CreateBound(p, p0));

                p = p0;
                p0 = p + (B - 2 * C) * l.Direction;
                m_Curves.Append(PubMethodR.CreateBound(p, p0));

                p = p0;
                p0 = p + C * l.Direction - C * vector;
                m_Curves.Append(PubMethodR.CreateBound(p, p0));

                m_Curves.Append(PubMethodR.CreateBound(p0, p2));
            }

            return m_Curves;
        }

        /// <summary>
        /// Indices 1 and 5 are the first and last segments after the base edge, which lies on the
        /// picked line.
        /// </summary>
        public int OutSideStart
        { get { return 1; } }

        public int OutSideEnd
        { get { return 5; } }
    }
}
