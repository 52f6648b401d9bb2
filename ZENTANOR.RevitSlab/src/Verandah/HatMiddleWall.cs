/*
 * Defines a verandah parapet made of two wall layers. GetSectionPara refills the shared table with
 * six named parameters, each with a default and a list of allowed values. CreateVerandahSub reads
 * those names from dicPara and builds two sets of walls along the given edges with GetInnerOffset.
 * The outer walls are b thick and run the full height h+h1+h2. The inner walls are c2 thick and h1
 * tall, starting h above the slab offset.
 */
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitSlab.Verandah
{
    public class HatMiddleWall : VerandahInit, IVerandahWall
    {
        public DataTable GetSectionPara()
        {
            // The table is cleared first so that repeated calls do not pile up rows; each row
            // holds a name, a default and the allowed values.
            m_Table.Clear();
            m_Table.Rows.Add(new object[] { "h", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200 } });
            m_Table.Rows.Add(new object[] { "b", 200, new int[] { 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 } });
            m_Table.Rows.Add(new object[] { "c", 20, new int[] { 20, 30, 40, 50, 60, 70, 80, 90, 100 } });
            m_Table.Rows.Add(new object[] { "h1", 100, new int[] { 100, 110, 120, 130, 140, 150 } });
            m_Table.Rows.Add(new object[] { "h2", 100, new int[] { 100, 110, 120, 130, 140, 150 } });
            m_Table.Rows.Add(new object[] { "c2", 100, new int[] { 100, 110, 120, 130, 140, 150 } });
            return m_Table;
        }
        public List<Element> CreateVerandahSub(Document doc, CurveArray ca, int start, int end, Level level, double slabOffset, Dictionary<string, double> dicPara)
        {
            List<Element> elements = new List<Element>();
            // The heights h, h1 and h2 are converted with ConvertToAPI, while b and c2 stay raw
            // because they name the wall types with an "mm" suffix and are passed as the type
            // width.
            double h = dicPara["h"].ConvertToAPI();
            double Length = dicPara["b"];
            string length = Length.ToString() + "mm";
            double h1 = dicPara["h1"].ConvertToAPI();
            double h2 = dicPara["h2"].ConvertToAPI();
            double c2 = dicPara["c2"];
            double offset = dicPara["c"];

            // Example: b=200 and c=20 give offset1 = 120, so the outer wall spans offsets 20 to
            // 220; c2=100 gives offset2 = 20-50 = -30, spanning -80 to 20, so the two layers meet
            // at offset c.
            double offset1 = (Length / 2 + dicPara["c"]).ConvertToAPI();
            double length2 = c2;
            string length1 = length2.ToString() + "mm";
            double offset2 = (offset - c2 / 2).ConvertToAPI();
            //外侧
            WallType wt = doc.GetWallType("阳台栏板 " + length, Length);
            // FUNCTION_PARAM is set to 3 on each wall type before any wall uses it.
            wt.SetParameter(BuiltInParameter.FUNCTION_PARAM, 3);
            foreach (Curve c in ca.GetInnerOffset(start, end, offset1))
            {
                // Example: h=1000, h1=100, h2=100 give an outer wall 1200 tall from the slab
                // offset, and the inner wall below runs from 1000 to 1100 above it.
                Wall wall = doc.CreateWallVer(c, wt, level, h + h1 + h2, slabOffset, false, false);
                elements.Add(wall);
            }
            WallType wt1 = doc.GetWallType("阳台栏板 " + length1, length2);
            wt1.SetParameter(BuiltInParameter.FUNCTION_PARAM, 3);
            //里面
            foreach (Curve c in ca.GetInnerOffset(start, end, offset2))
            {
                Wall wall = doc.CreateWallVer(c, wt1, level, h1, slabOffset + h, false, false);
                elements.Add(wall);
            }
            return elements;
        }
    }
}
