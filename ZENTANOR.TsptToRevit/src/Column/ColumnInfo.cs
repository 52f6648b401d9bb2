/*
 * Reads a column family instance's section size, rebar texts, volume, height, levels and placement
 * into one object, and writes edited rebar texts back. The constructor captures every value once,
 * and SetParameter later pushes the corner, middle-bar, stirrup and number fields to instances.
 * GetRebarInfo parses the rebar texts for both ratio methods and for the section drawing code.
 * GetColumnPoints turns B, H, Location and Rotation into section corners.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using Element = Autodesk.Revit.DB.Element;

namespace ZENTANOR.TsptToRevit.Column
{
    public class ColumnInfo
    {
        private FamilyInstance fi;

        #region 属性

        public string Id { get; set; }
        public double ClearHigh { get; set; }
        public double ColumnHigh { get; set; }
        public double B { get; set; }
        public double H { get; set; }

        public string VRebar { get; set; }
        public string HRebar { get; set; }
        public string BMidRebar { get; set; }
        public string HMidRebar { get; set; }
        public string ConnerRebar { get; set; }
        //钢筋保护层厚度
        public double Thick { get; set; }
        public string No { get; set; }
        public double Volume { get; set; }
        public string HoopRebar { get; set; }
        public string LevelNo { get; set; }
        public double FloorHigh { get; set; }
        public string UpPoint { get; set; }//柱顶高程
        public string Elevation { get; set; }
        public string DownPoint { get; set; }
        public List<XYZ> BeamVector { get; set; }
        public int BCount { get; set; }
        public int HCount { get; private set; }

        public XYZ Location { get; set; }

        public double Rotation { get; set; } 
        #endregion

        public ColumnInfo(FamilyInstance fi)
        {
            this.fi = fi;
            Id = fi.Id.ToString();

            string columnCode = fi.GetParameterString("柱编号");
            string columnSerial = fi.GetParameterString("柱序号");
            // No is the code and serial joined together, and stays empty unless both hold text.
            if (string.IsNullOrEmpty(columnCode) || string.IsNullOrEmpty(columnSerial))
            {
                No = "";    
            }                
            else
            {
                No = columnCode + columnSerial;
            }                
            // Cover is fixed at 30, and the ratio and drawing code subtract it twice from each
            // dimension.
            Thick = 30;
            // B and H are type parameters kept in Revit internal units, so callers run
            // ConvertFromAPI before mixing them with sizes parsed from rebar texts.
            B = fi.GetFamilySymbol().GetParameterDouble("B");
            H = fi.GetFamilySymbol().GetParameterDouble("H");

            // Without a combined longitudinal text, the three per-face parameters are read as they
            // are.
            string strRebar = fi.GetParameterString("柱纵筋").Trim();
            if (strRebar.Length > 0)
            {
                VRebar = strRebar;
                Regex zhujin = new Regex(@"[\uE530-\uE533]");
                string sz = zhujin.Match(strRebar).Value;
                int intCount;
                double strLen = GetRebarInfo(strRebar, out intCount);
                // A combined text is split into four corner bars plus a quarter of the rest per
                // face, using integer division, all at the largest parsed size. For example, 12
                // bars of size 25 give corner "4"+marker+"25" and face texts "2"+marker+"25", and
                // 14 bars still give 2 per face.
                ConnerRebar = 4 + (sz + strLen);
                BMidRebar = (intCount - 4) / 4 + (sz + strLen); ;
                HMidRebar = (intCount - 4) / 4 + (sz + strLen);
            }
            else
            {
                ConnerRebar = fi.GetParameterString("柱角筋");
                BMidRebar = fi.GetParameterString("截面B边中部筋");
                HMidRebar = fi.GetParameterString("截面H边中部筋");
            }
            HRebar = fi.GetParameterString("柱箍筋");
            HoopRebar = fi.GetParameterString("柱箍筋类型");
            Volume = fi.GetParameterDouble(BuiltInParameter.HOST_VOLUME_COMPUTED);

            ColumnHigh = fi.GetElementHeight();

            Level leveldn = fi.GetParameterElement(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM) as Level;
            Level levetop = fi.GetParameterElement(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM) as Level;
            // Elevation reads "top～base", each level converted, divided by 1000 and rounded to
            // three decimals; it stays null if either level is missing.
            if (leveldn != null && levetop != null)
                Elevation = Math.Round(levetop.Elevation.ConvertFromAPI() / 1000, 3) +
                          "～" + Math.Round(leveldn.Elevation.ConvertFromAPI() / 1000, 3);
            DcpLevel level = DcpDataWrap.GetDcpLevel(fi);
            if (level != null)
                LevelNo = level.FloorNo + "";
            double rotate;

            // GetColumnPoints rotates the section corners about this point by this angle.
            Location = fi.Location.GetPoint(out rotate);
            Rotation = rotate;


        }

        public ColumnInfo(FamilyInstance fi,bool isFoot):this(fi)
        {
        }
 

        /// <summary>
        /// 修改柱信息
        /// </summary>
        /// <param name="fis"> </param>
        public void SetParameter(List<FamilyInstance> fis=null )
        {
            // A null list updates only the source instance, and No is written to the serial
            // parameter.
            if (fis == null)
            {
                fis = new List<FamilyInstance>() { fi };
            }
            foreach (FamilyInstance f in fis)
            {
                f.SetParameter("柱角筋", ConnerRebar);
                f.SetParameter("截面B边中部筋", BMidRebar);
                f.SetParameter("截面H边中部筋", HMidRebar);
                f.SetParameter("柱箍筋", HRebar);
                f.SetParameter("柱序号", No);
            }
        }

        /// <summary>
        /// 得到筋信息,  即根数，单根长度信息
        /// </summary>
        /// <param name="strRebar">筋信息</param>
        /// <param name="intCount"></param>
        /// <returns></returns>
        public double GetRebarInfo(string strRebar, out int intCount)
        {
            double douMAXLength = 0;
            intCount = 0;
            try
            {
                // Each part is split on '+' and then on a marker character: the number before the
                // marker adds to the count, and the number after it competes for the maximum. For
                // example, "4"+m+"25+8"+m+"20" gives count 12 and returns 25. Parts without a
                // marker are skipped, and a parse failure only prints, keeping the totals gathered
                // so far.
                string[] temp = strRebar.Split('+');
                for (int i = 0; i < temp.Length; i++)
                {
                    Regex zhujin = new Regex(@"[\uE530-\uE533]");
                    string[] tempIndex = zhujin.Split(temp[i]);
                    if (tempIndex.Length > 1)
                    {
                        intCount += int.Parse(tempIndex[0]);
                        douMAXLength = Math.Max(double.Parse(tempIndex[1]), douMAXLength);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return douMAXLength;
        }

        /// <summary>
        /// 得到混凝土作用钢筋面积率
        /// </summary> 
        /// <returns></returns>
        public double GetColumnRebarRadte()
        {
            int count;
            double douRebarRadus = GetRebarInfo(ConnerRebar, out count);//角筋

            // Sizes act as diameters, with each bar's area rounded to a whole number, and
            // middle-bar texts count twice for the two opposite faces. For example, 600×500 with 4
            // corners and 2 bars per face, all 25, gives 12·491 = 5892, and 5892/300000 = 0.01964.
            double cornerArea = count * Math.Round(Math.PI * Math.Pow(douRebarRadus / 2, 2));
            douRebarRadus = GetRebarInfo(BMidRebar, out count);
            double bMidArea = 2 * count * Math.Round(Math.PI * Math.Pow(douRebarRadus / 2, 2));
            douRebarRadus = GetRebarInfo(HMidRebar, out count);
            double hMidArea = 2 * count * Math.Round(Math.PI * Math.Pow(douRebarRadus / 2, 2));

            double sectornArea = B.ConvertFromAPI() * H.ConvertFromAPI();
            return Math.Round((cornerArea + bMidArea + hMidArea) / sectornArea, 5);
        }

        /// <summary>
        /// The legs text "AxB" gives the leg counts, and the stirrup text "N@S" gives N, used as
        /// the diameter, and S, used as the spacing. Each leg is its side minus twice the cover and
        /// twice N. For example, 600×500 with "4x4" and "10@100" gives (4·78.5·520 +
        /// 4·78.5·420)/(420·520·100) ≈ 0.01351.
        /// </summary>
        public double GetColumnHoopRadte()
        {
            Regex r = new Regex(@"(\d+)x(\d+)",RegexOptions.Multiline | RegexOptions.IgnoreCase);
          Match  hoopbarCountMatch= r.Match(HoopRebar);
         r = new Regex(@"(\d+)@(\d+)",RegexOptions.Multiline | RegexOptions.IgnoreCase);
            Match  hoopHMatch =   r.Match(HRebar);
            if (hoopHMatch.Groups.Count==3&&hoopbarCountMatch.Groups.Count==3)
            {
                var bHoopCh = Convert.ToInt32(hoopbarCountMatch.Groups[1].Value);
                var hHoopCh = Convert.ToInt32(hoopbarCountMatch.Groups[2].Value);
                var hSpace = Convert.ToInt32(hoopHMatch.Groups[1].Value);
                var continuous = Convert.ToInt32(hoopHMatch.Groups[2].Value);
                 
                double douCB = B.ConvertFromAPI();
                double douCH = H.ConvertFromAPI();

                 int maxCh = Math.Max(bHoopCh, hHoopCh);
                 int minCh = Math.Min(bHoopCh, hHoopCh);
                double maxB = Math.Max(douCB, douCH);
                double minB = Math.Min(douCB, douCH);
                //箍筋体积率
                double thick =  Thick * 2 + hSpace * 2;
                double onceBoopBar = Math.Round(Math.PI * Math.Pow(hSpace / 2d, 2), 1);
                return Math.Round((maxCh * onceBoopBar * (maxB - thick) + minCh * onceBoopBar * (minB - thick)) / ( (minB - thick) * (maxB - thick) * continuous), 5);
            }
            return 0;
        }

        /// <summary>
        /// 得到某个偏移后的四个点 集合
        /// </summary>
        /// <param name="b"></param>
        /// <param name="h"></param>
        /// <param name="isRoate"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public List<XYZ> GetColumnPoints(double b, double h, bool isRoate = true,XYZ origin=null)
        {
            List<XYZ> resXYZ;
            XYZ p1, p2,p3,p4;

                // Corners come in the order (+x,+y), (−x,+y), (−x,−y), (+x,−y), all at the
                // centre's Z, and CreateColumnRebar indexes into this order. For example, b=4 and
                // h=2 about the origin give (2,1), (−2,1), (−2,−1), (2,−1) before any rotation
                // about the same centre.
                b /= 2;
                h /= 2;
                var point =origin ?? Location;
                var angle = Rotation;
                p1 = point.OffsetPoint(XYZ.BasisX, b);
                p2 = point.OffsetPoint(XYZ.BasisY, h);
                p3 = point.OffsetPoint(-XYZ.BasisX, b);
                p4 = point.OffsetPoint(-XYZ.BasisY, h);

                 resXYZ = new List<XYZ>
                {
                    new XYZ(p1.X, p2.Y, p1.Z),
                    new XYZ(p3.X, p2.Y, p1.Z),
                    new XYZ(p3.X, p4.Y, p1.Z),
                    new XYZ(p1.X, p4.Y, p1.Z)
                };
                if (isRoate)
                {
                    resXYZ = resXYZ.Select(t => t.PointRotate(angle, point)).ToList();
                }

            return resXYZ;
        }
    }
}
