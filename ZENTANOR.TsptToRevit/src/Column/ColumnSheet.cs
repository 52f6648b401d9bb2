/*
 * Builds a column schedule as a new drafting view: a 13-column grid of detail lines with one
 * header row plus one row per record. Each filled cell gets a text note and each empty cell a
 * diagonal line. Above the grid it places the eight numbered detail families with annotation
 * labels. Records are sorted so equal numbers are adjacent, and first-column values are collected
 * while drawing. Afterwards each run of equal numbers is merged into one cell by shortening the
 * horizontal lines between them.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Revit.Creation;
using ZENTANOR.RevitBaseDll.Extends; using ZENTANOR.DotNetDll;using ZENTANOR.RevitBaseDll.Extends;
using System.IO;

namespace ZENTANOR.TsptToRevit.Column
{
    class ColumnSheet
    {
        ExternalDataWrapper wrapper;
        /// <summary>
        /// Drawing scale of the view; m_ratio is derived from it as m_Scale / 100, so at 100 every
        /// size below is used unscaled.
        /// </summary>
        int m_Scale = 100;
        double m_ratio = 1.0;
        public ColumnSheet(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// Returns null for a null list. Cells are 2100 wide and 0x320 (800) high, times m_ratio.
        /// With 3 records, rows is 4, so the grid is 27300 by 3200 before ConvertToAPI.
        /// </summary>
        public View CreateSheetView(List<ColumnInfo> columns)
        {
        if (columns == null)
        {
            return null;
        }
        ViewDrafting sheet = wrapper.DocCreater.NewViewDrafting();
        List<ColumnInfo> drs = columns;
        sheet.Scale = m_Scale;
        sheet.Name = "柱表" + DateTime.Now.ToString("yyyyMMddHHms");
        m_ratio = m_Scale / 100.0;
        double width = 2100 * m_ratio, height = (0x320) * m_ratio;
        string[] title = new[] { "柱号", "标高", "bxh", "b1", "b2", "h1", "h2", "纵筋", "角筋", "b边中部筋", "h边中部筋", "箍筋类型号", "箍筋" };
        int rows = 1 + drs.Count();
        int lines = title.Length;
        //放置"箍筋类型"族
        string commentPath = string.Format(@"ZentanorFamily\箍筋类型\箍筋类型{0}.rfa", "注释");
        string commentFullPath = Path.Combine(AppBaseInfo.AppRunPath, commentPath);
        FamilySymbol commentSymbol = wrapper.Doc.LoadFamilySymbolExt(commentFullPath, Autodesk.Revit.DB.BuiltInCategory.OST_GenericAnnotation, "");      
        // Family files numbered 1 to 8 are each placed at x = 2300·i, above the grid top at
        // rows·height + 2100. Each gets two labels below it, the second reading b for i up to 6
        // and d for 7 and 8, plus an h label 1100 to the left for i up to 6. A null symbol skips
        // its placements.
        for (int i = 1; i <9; i++)
        {
            string detailItemPath = string.Format(@"ZentanorFamily\箍筋类型\箍筋类型{0}.rfa", i);
            string fullDetailItemPath = Path.Combine(AppBaseInfo.AppRunPath, detailItemPath);
            FamilySymbol fdiSymbol = wrapper.Doc.LoadFamilySymbolExt(fullDetailItemPath, Autodesk.Revit.DB.BuiltInCategory.OST_DetailComponents, "");
            if (fdiSymbol != null)
            {
               wrapper.Doc.Create.NewFamilyInstance((new XYZ(0, 0, 0)).AddX((2300 * m_ratio * i)).AddY((rows * height +( 2100 * m_ratio))).ConvertToAPI(), fdiSymbol, sheet);
            }
            //放置注释-b
            if (commentSymbol != null)
            {
                FamilyInstance instance1 = wrapper.Doc.Create.NewFamilyInstance((new XYZ(0, 0, 0)).AddX((2300 * m_ratio * i)).AddY((rows*height+(400*m_ratio))).ConvertToAPI(), commentSymbol , sheet);
                instance1.SetParameter("文字", "箍筋类型"+i);
                FamilyInstance instance2 = wrapper.Doc.Create.NewFamilyInstance((new XYZ(0, 0, 0)).AddX((2300 * m_ratio * i)).AddY((rows * height + (900 * m_ratio))).ConvertToAPI(), commentSymbol, sheet);
                instance2.SetParameter("文字", i<7 ? "b" : "d" );
                if (i < 7)
                {
                    FamilyInstance instance3 = wrapper.Doc.Create.NewFamilyInstance((new XYZ(0, 0, 0)).AddX((2300 * m_ratio * i-1100 * m_ratio)).AddY((rows * height +(2000*m_ratio))).ConvertToAPI(), commentSymbol, sheet);
                    instance3.SetParameter("文字", "h");
                }
            }
        }
        //画横向线 
        List<DetailCurve> lineCs = new List<DetailCurve>();
        // lineCs[j] sits at y = j·height, so the last entry is the grid top; the merge step relies
        // on this index order.
        for (int j = 0; j <= rows; j++)
        {
            DetailCurve lineC = wrapper.DocCreater.NewDetailCurve(sheet, new XYZ(0, j * height, 0).ConvertToAPI().NewLine((new XYZ(lines * width, j * height, 0).ConvertToAPI())));

            lineCs.Add(lineC);
        }
        //画纵向线
        for (int i = 0; i <= lines; i++)
        {
           DetailCurve lineC1 = wrapper.DocCreater.NewDetailCurve(sheet, new XYZ(i * width, 0, 0).ConvertToAPI().NewLine((new XYZ(i * width, rows * height, 0).ConvertToAPI())));
        }
        //组装数据
        List<string> ignoreZH = new List<string>();
        // Sorts by the first run of digits in No ("KZ12" gives 12), then by level, so rows of the
        // same column sit together for merging. Throws if No holds no digits.
        List<ColumnInfo> orderCs = drs.OrderBy(t => Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(t.No, @"\d+").Value)).ThenBy(t => Convert.ToInt32(t.LevelNo)).ToList();
        // j = -1 is the header row, and row j's top edge is at rows·height − (j+1)·height,
        // counting down from the grid top.
        for (int j = -1; j < rows-1; j++)
        {
            List<string> row;
            if(j==-1)
            {
                row = title.ToList();
            }else
            {
                row = DealData(orderCs[j]);
            }
            for (int i = 0; i < lines; i++)
            {
                string value = row[i];
                if (i == 0)
                {
                    // First-column values are not drawn here; they are collected in row order and
                    // written once per merged run afterwards.
                    ignoreZH.Add(value);
                }
                else
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        // An empty or null cell gets a diagonal from its bottom-left to its
                        // top-right corner instead of text.
                        XYZ start = new XYZ(i * width, rows * height - (j + 1 + 1) * height, 0).ConvertToAPI();
                        XYZ end = new XYZ((i + 1) * width, rows * height - (j + 1) * height, 0).ConvertToAPI();
                        wrapper.DocCreater.NewDetailCurve(sheet,((new XYZ(i*width,rows*height-(j+1+1) *height,0)).ConvertToAPI()).NewLine((new XYZ((i + 1) * width, rows * height - (j + 1) * height, 0).ConvertToAPI())));
                    }else
                    {
                        XYZ origin = new XYZ(i * width, rows * height - (j + 1) * height, 0);
                        CreateText(value, width, height, origin, sheet);
                    }
                }
            }
        }
        //合并单元格
         int count = lineCs.Count;
         Double? tempHeight = null;
        // For row i, lineCs[count-(i+1)] is its top edge and lineCs[count-(i+2)] its bottom edge.
        // When the next row has the same number, the bottom edge is shortened to start one cell
        // width in, which opens the first column across both rows. Otherwise the run ends and its
        // number is written halfway between the run's top and this bottom edge. For example, after
        // the header, KZ1, KZ1, KZ2 gives one merged KZ1 cell over two rows.
        for (int i = 0; i < ignoreZH.Count;i++ )
        {
                if (tempHeight == null)
                {
                    XYZ p = (lineCs[count - (i + 1)].GeometryCurve.StartPoint());
                    tempHeight = p.Y;
                }
                if (i < ignoreZH.Count - 1 && ignoreZH[i] == ignoreZH[i + 1])
                {
                    int t = count-(i+1+1);
                    XYZ start = lineCs[t].GeometryCurve.StartPoint().AddX(width.ConvertToAPI());
                    XYZ end = lineCs[t].GeometryCurve.EndPoint();
                    lineCs[t].GeometryCurve = start.NewLine(end);
                }else
                {
                    int t2 = count-(i+1+1);
                    XYZ start = lineCs[t2].GeometryCurve.StartPoint();
                    XYZ p = new XYZ(start.X, (start.Y + (double)tempHeight) / 2, 0);
                    tempHeight = null;
                    // The point is already in API units from the line geometry, so isDeal is false
                    // to skip both the downward offset and a second conversion.
                    CreateText(ignoreZH[i], width, height, p, sheet,false); 
                }
        }
        return sheet;
    }

        /// <summary>
        /// Converts B and H from API units on the record itself, so calling this twice on one
        /// record converts twice. The 13 entries line up with the title columns: b1 and b2 both
        /// take B, h1 and h2 both take H, and null rebar strings become empty cells.
        /// </summary>
        private List<string> DealData(ColumnInfo dr)
        {
            dr.B = dr.B.ConvertFromAPI();
            dr.H = dr.H.ConvertFromAPI();
            List<string> info = new List<string> { dr.No ?? "",                                          dr.Elevation ?? "",
                                                                                                               dr.B + "×" + dr.H,
                                                                                                    dr.B.ToString(),
                                                                                                            dr.B.ToString(),
                                                                                                            dr.H.ToString(),
                                                                                                            dr.H.ToString(),           
                                                                                                           dr.VRebar,
                                                                                                           dr.ConnerRebar,
                                                                                                           dr.BMidRebar,
                                                                                                           dr.HMidRebar,
                                                                                                           dr.HoopRebar,
                                                                                                           dr.HRebar};
            return info;
        }

        /// <summary>
        /// Centres text by estimating its width from the Encoding.Default byte count, so multi-byte
        /// characters count wider. At scale 100 each byte is 3.5·100/1.7·0.7 ≈ 144.1 wide; "KZ1"
        /// needs about 432.4, giving x = (2100 − 432.4)/2 ≈ 833.8. With isDeal, the origin, given
        /// in unconverted units, is lowered by (height − 205.9)·2/3 ≈ 396.1 and then converted.
        /// Without it, the origin must already be in API units.
        /// </summary>
        private void CreateText(string str, double width, double height,XYZ origin,ViewDrafting sheet ,bool isDeal = true)
        {
            byte[] bytes = Encoding.Default.GetBytes(str);
            double charW = 3.5 * m_Scale / 1.7;
            double needW = charW * 0.7 * bytes.GetCount();
            double x = ((width - needW)/2).ConvertToAPI();
            if (isDeal)
            {
                double y = (height - charW)*2/3;
                origin = origin.AddY((0-y)).ConvertToAPI();
            }
            origin= origin.AddX(x);
            double width1 = (needW).ConvertToAPI();
            wrapper.DocCreater.NewTextNote(sheet, origin, sheet.RightDirection, sheet.UpDirection, width1, (TextAlignFlags.TEF_ALIGN_BOTTOM), str);
        }
    }
}
