/*
 * Balcony rail made of a single wall. GetSectionPara fills the shared table with the parameters h,
 * b and c, each with a default and a list of choices. CreateVerandahSub creates one wall of height
 * h for each curve of the slab outline's inner offset. The wall type is named by the width b.
 */
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitSlab.Verandah
{
    public class SingleWall : VerandahInit, IVerandahWall
    {
        public DataTable GetSectionPara()
        {
            m_Table.Clear();
            m_Table.Rows.Add("h", 1000, new int[] { 600, 700, 800, 900, 1000, 1100, 1200 });
            m_Table.Rows.Add("b", 200, new int[] { 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200 });
            m_Table.Rows.Add("c", 20, new int[] { 20, 30, 40, 50, 60, 70, 80, 90, 100 });
            return m_Table;
        }
  
        public List<Element> CreateVerandahSub(Document doc, CurveArray ca, int start, int end, Level level, double slabOffset, Dictionary<string, double> dicPara)
        {
            List<Element> list = new List<Element>();
            double height = dicPara["h"].ConvertToAPI();
            // b stays in its entered unit because it names the wall type and is passed to
            // GetWallType. Only the height and offset are converted.
            double wallWidth = dicPara["b"];
            // The offset is half the wall width plus c. For b=200 and c=20 that is 120 before
            // conversion, so the wall's near face sits 20 from the outline.
            double offset = (wallWidth / 2 + dicPara["c"]).ConvertToAPI();
            string width = wallWidth.ToString() + "mm";
            WallType wallType = doc.GetWallType("阳台栏板 " + width, wallWidth);
            wallType.SetParameter(BuiltInParameter.FUNCTION_PARAM,3);
            // start and end are passed on to GetInnerOffset, and each curve it returns becomes one
            // wall.
            var borders = ca.GetInnerOffset(start, end, offset);
            foreach (Curve cur in borders)
            {
                Wall wall = doc.CreateWallVer(cur, wallType, level, height, slabOffset, false, false);
                list.Add(wall);
            }
            return list;
        }
    }
}
