/*
 * Describes the column and beam cross-sections the tool knows and turns a chosen one into a Revit
 * FamilySymbol. A plan type string picks a list of section names. A SectionEnum value then gives
 * grid rows (label, default, offered sizes) from GetSectionTable, and values collected in that
 * same row order are read back by GetSectionPara into named parameters. Separate switches give the
 * category, relative folder and family name for a section. The Document extensions convert a
 * parameter dictionary from millimetres through ToAPI before asking GetFamilySymbol for a type.
 * Opening families take the same last step, with a type name built from their sizes.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FrameSection
{
    /// <summary>
    /// Static lookups for column and beam sections. Most methods switch on SectionEnum and handle
    /// only the sections that apply to them. A value a method does not list yields null, an empty
    /// string, an empty dictionary or an empty table rather than an exception. GetColumnType on
    /// SectionEnum is the exception: it falls back to structural columns.
    /// </summary>
    public static class FrameSections
    {
        /// <summary>
        /// These are the three plan types. GetColumnSectItems and GetBeamSectItems match these
        /// exact strings. The getter returns the same array instance on every call, so writing into
        /// it changes the list for every caller.
        /// </summary>
        static object[] __componetItems = new object[] { "砼", "型钢砼", "标准型钢" };
        /// <summary>
        /// The three entries are the only planType values GetColumnSectItems and GetBeamSectItems
        /// recognise. They are boxed strings in an object[], so a caller taking one from this array
        /// must cast it to string before passing it as planType.
        /// </summary>
        public static object[] ComponetItems { get { return __componetItems; } }
        /// <summary>
        /// 返回柱截面类型
        /// </summary>
        public static object[] GetColumnSectItems(string planType)
        {
            // Returns null when planType is not one of the ComponetItems strings, including null
            // and strings that differ only in case. Callers must check for null before using the
            // array.
            object[] rtn = null;
            // Matching is exact and ordinal. Text with leading or trailing spaces, or another
            // script form of the same characters, falls through as well and returns null.
            switch(planType)
            {
                // Thirteen concrete shapes are offered, in display order. These are short labels,
                // not family names: 矩形 here is not the 矩形柱_ZENTANOR that GetColumnFamily returns,
                // so one cannot be passed where the other is expected.
                case "砼":
                    {
                        // Each call builds a new array, so a caller may change the result without
                        // affecting later calls.
                        rtn = new object[]{"矩形","圆形","多边形","工形","槽形","L形","T形","十形","箱形","环形","[ ]形","交叉工形","梯形"};
                        break;
                    }
                // Each of these nine strings equals a name GetColumnFamily returns for one
                // composite section. For example, 圆形钢管砼 is the family for SectSteelCircleTube and
                // 矩形砼内工形钢柱 the family for SectRectSteelIShaped.
                case "型钢砼":
                    {
                        rtn = new object[] { "圆形钢管砼", "箱形钢管砼", "矩形砼内圆形钢管", "矩形砼内工形钢柱", "矩形砼内箱形钢柱", "矩形砼内交叉工字钢", "圆形砼内圆形钢管", "圆形砼内工字钢", "圆形砼内交叉工字钢" };
                        break;
                    }
                // All ten strings equal GetColumnFamily names, such as 热轧窄翼缘H型钢柱 for
                // HotRolledHNSteel and 焊接槽型钢柱 for HJCSteel. GetColumnFamily also has standard
                // steel families that this list does not offer, such as 热轧普通工字钢柱 and 圆钢柱.
                case "标准型钢":
                    {
                        rtn = new object[] { "热轧窄翼缘H型钢柱", "热轧宽翼缘H型钢柱", "热轧普通槽钢柱", "T型钢柱", "焊接工字钢柱", "焊接槽型钢柱", "热轧等边角钢柱", "热轧不等边角钢柱", "冷弯薄壁方钢管柱", "冷弯焊接薄壁圆钢管柱" };
                        break;
                    }
            }
            // The result is either a newly built array or null. No path returns an empty array.
            return rtn;
        }
        /// <summary>
        /// 返回梁截面类型
        /// </summary>
        public static object[] GetBeamSectItems(string planType)
        {
            // As for columns, an unknown or null planType gives null. The concrete beam list
            // includes 悬挑, which has no column counterpart.
            object[] rtn = null;
            // Matching is the same exact, case-sensitive comparison as in GetColumnSectItems. The
            // concrete and composite beam lists are shorter than the column ones, and the standard
            // steel list is longer.
            switch(planType)
            {
                // Seven shapes are offered. The column-only shapes such as 圆形, 多边形, 槽形 and L形 are
                // absent.
                case "砼":
                    {
                        rtn = new object[]{ "矩形", "工形", "T形", "十形", "箱形","梯形", "悬挑" };
                        break;
                    }
                // Both strings equal the GetBeamFamily names for SectRectSteelIShaped and
                // SectRectSteelBox, character for character.
                case "型钢砼":
                    {
                        rtn = new object[] { "矩形砼内工形钢", "矩形砼内箱形钢" };
                        break;
                    }
                // All 27 entries equal GetBeamFamily names. The bracket pairs ][ and [] are
                // literal characters of the name and tell two different channel combinations
                // apart. GetBeamFamily also has six names not offered here: 热轧无缝钢管, 焊接钢管, 圆钢,
                // H形变截面梁, 交叉工形钢梁 and HTG.
                case "标准型钢":
                    {
                        rtn = new object[] { "热轧普通工字钢", "热轧轻型工字钢", "热轧宽翼缘H型钢", "热轧窄翼缘H型钢", "热轧普通焊接H型钢", "热轧轻型焊接H型钢", "冷弯薄壁方钢管", "冷弯薄壁卷边Z型钢", "冷弯薄壁斜卷边Z型钢", "热轧普通槽钢", "热轧轻型槽钢", "冷弯薄壁槽钢", "冷弯薄壁卷边槽钢", "冷弯焊接薄壁圆钢管", "热轧等边角钢", "热轧不等边角钢", "冷弯薄壁等边角钢", "冷弯卷边等边角钢", "T型钢", "热轧等边角钢组合", "热轧不等边角钢长边组合", "热轧不等边角钢短边组合", "热轧等边角钢十字组合", "热轧普通槽钢][组合", "热轧轻型槽钢][组合", "热轧普通槽钢[]组合", "热轧轻型槽钢[]组合"};
                        break;
                    }
            }
            // As for columns, this is a new array or null, never an empty array.
            return rtn;
        }


        /// <summary>
        /// 根据截面类型获取截面参数
        /// </summary>
        public static Dictionary<string, object> GetSectionPara(this SectionEnum sect, List<double> listPara)
        {
            // Values are read from listPara by position only, so the caller must supply them in
            // the order each case below reads them. A list shorter than the highest index a case
            // reads throws ArgumentOutOfRangeException. Extra entries are ignored. A section with
            // no case here gets an empty dictionary rather than an error.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // An integer cast to SectionEnum that names no member also falls through to the empty
            // dictionary. listPara is indexed only inside a case, so a null listPara throws
            // NullReferenceException for a listed section but does no harm for an unlisted one.
            switch (sect)
            {
                case SectionEnum.SectHang:
                    {
                        // SectHang reads three values, W, H1 and H2, and is the only case without
                        // a B key.
                        dic.Add("W", listPara[0]);
                        // With the SectHang table defaults [400, 300, 500], this gives W = 400, H1
                        // = 300 and H2 = 500. The two heights are separate entries at indices 1
                        // and 2.
                        dic.Add("H1", listPara[1]);
                        dic.Add("H2", listPara[2]);
                        break;
                    }
                // Example for SectIShaped with its table defaults [120, 800, 500, 150, 500, 150]:
                // B = 120 for the web, H = 800 overall, U = 500 and T = 150 for the top flange,
                // and D = 500 and F = 150 for the bottom flange. A list of five values throws when
                // index 5 is read, after B to D have been added to a dictionary the caller never
                // receives.
                case SectionEnum.SectGroove:
                case SectionEnum.SectCross:
                case SectionEnum.SectBox:
                case SectionEnum.SectIShaped:
                case SectionEnum.SectGrooveCombin:
                // For the three encased-steel sections in this group, the same six letters mean
                // other things in their table labels. For SectRectSteelIShaped, U is the steel web
                // thickness and T the steel overall height. For SectRectSteelWingCross, F is the
                // steel overall height. A key therefore marks a row position, not one physical
                // dimension across all sections.
                case SectionEnum.SectRectSteelIShaped:
                case SectionEnum.SectRectSteelBox:
                case SectionEnum.SectRectSteelWingCross:
                    {
                        // These eight sections read six values in the order B, H, U, T, D, F. That
                        // is the same order as the rows GetSectionTable builds for each of them,
                        // so adding or moving a row there calls for the same change here. Example
                        // for SectBox with [600, 600, 120, 120, 120, 120]: B = 600, H = 600, and
                        // the four wall thicknesses are 120.
                        dic.Add("B", listPara[0]);
                        dic.Add("H", listPara[1]);
                        dic.Add("U", listPara[2]);
                        dic.Add("T", listPara[3]);
                        dic.Add("D", listPara[4]);
                        dic.Add("F", listPara[5]);
                        break;
                    }
                // With the table defaults [400, 400, 20, 20], this yields U = 400 width, T = 400
                // height, D = 20 for the top and bottom walls and F = 20 for the side walls. A
                // first value meant as B would be stored as U here.
                case SectionEnum.SectSteelBoxTube:
                    {
                        // This section has no B or H. Its four values start at index 0 and are
                        // stored as U, T, D, F, matching its four table rows.
                        dic.Add("U", listPara[0]);
                        dic.Add("T", listPara[1]);
                        dic.Add("D", listPara[2]);
                        dic.Add("F", listPara[3]);
                        break;
                    }
                // For SectWingCross, the defaults [120, 1000, 120, 500] give B = 120 web, H = 1000
                // overall height, T = 120 flange thickness and F = 500 flange width. A six-value
                // list built for the group above would put its U value under T and its T value
                // under F.
                case SectionEnum.SectWingCross:
                case SectionEnum.SectTrapezium:
                    {
                        // Only four values are read here, and the third is stored as T, not U. For
                        // SectTrapezium that gives B, H, then the left and right top extensions T
                        // and F, in the order of its table rows.
                        dic.Add("B", listPara[0]);
                        dic.Add("H", listPara[1]);
                        dic.Add("T", listPara[2]);
                        dic.Add("F", listPara[3]);
                        break;
                    }
                // Example for SectLShaped with its defaults [120, 500, 500, 120]: B = 120 web, H =
                // 500 overall height, D = 500 flange width and F = 120 flange thickness.
                case SectionEnum.SectLShaped:
                case SectionEnum.SectTShaped:
                    {
                        // The L and T sections skip U and T. The third value becomes D (flange
                        // width) and the fourth becomes F (flange thickness), as in their table
                        // rows.
                        dic.Add("B", listPara[0]);
                        dic.Add("H", listPara[1]);
                        dic.Add("D", listPara[2]);
                        dic.Add("F", listPara[3]);
                        break;
                    }
                case SectionEnum.SectRectSteelTube:
                    {
                        // Example: [400, 400, 300, 18] gives B = 400, H = 400, U = 300, T = 18, in
                        // the order of this section's four table rows.
                        dic.Add("B", listPara[0]);
                        dic.Add("H", listPara[1]);
                        // Per the table labels, U is the steel tube's outer diameter and T its
                        // wall thickness. No key holds an inner diameter.
                        dic.Add("U", listPara[2]);
                        dic.Add("T", listPara[3]);
                        break;
                    }
                // With the table defaults [400, 300, 18], this gives B = 400 as the concrete
                // diameter and H = 300 as the tube's outer diameter. U = 18 is the value from the
                // wall thickness row.
                case SectionEnum.SectCircleSteelTube:
                    {
                        dic.Add("B", listPara[0]);
                        dic.Add("H", listPara[1]);
                        dic.Add("U", listPara[2]);
                        break;
                    }
                case SectionEnum.SectCircleSteelIShape:
                case SectionEnum.SectCircleSteelWingCross:
                    {
                        // These two sections read five values in the order B, U, F, D, T, not the
                        // B, H, U, T, D, F order used above. It matches the order of their rows in
                        // GetSectionTable. Example: [500, 19, 19, 350, 300] gives B = 500, U = 19,
                        // F = 19, D = 350, T = 300.
                        dic.Add("B", listPara[0]);
                        dic.Add("U", listPara[1]);
                        dic.Add("F", listPara[2]);
                        dic.Add("D", listPara[3]);
                        dic.Add("T", listPara[4]);
                        break;
                    }
                // GetSectionTable has no rows for this section, so its two values have to come
                // from somewhere other than that grid.
                case SectionEnum.ArcSquareColum:
                    {
                        // Each value is stored under a Chinese, a lowercase and an uppercase key,
                        // and all three hold the same number. Dictionary.Add throws on a repeated
                        // key, so any further alias must differ from the keys already added here.
                        // Example: [500, 600] gives 宽度, b and B = 500, and 深度, h and H = 600.
                        dic.Add("宽度", listPara[0]);
                        dic.Add("b", listPara[0]);
                        // b and B are different keys because this dictionary uses the default
                        // case-sensitive string comparer. With a case-insensitive comparer, this
                        // line would throw ArgumentException.
                        dic.Add("B", listPara[0]);
                        dic.Add("深度", listPara[1]);
                        dic.Add("h", listPara[1]);
                        dic.Add("H", listPara[1]);
                        break;
                    }
                // ArcCircleColumn also has no table rows. Its aliases are 直径, b and B, with no h
                // or H, so code that reads H for every architectural column gets
                // KeyNotFoundException for this one.
                case SectionEnum.ArcCircleColumn:
                    {
                        // Only the diameter is read and it is stored under three keys, so listPara
                        // needs just one entry here.
                        dic.Add("直径", listPara[0]);
                        dic.Add("b", listPara[0]);
                        dic.Add("B", listPara[0]);
                        break;
                    }
                // With the SectRect defaults [400, 400], this gives B = 400 and H = 400. A list
                // with a single entry throws on index 1 for all three sections.
                case SectionEnum.SectRect:
                case SectionEnum.SectCylinder:
                case SectionEnum.SectSteelCircleTube:
                    {
                        // Two values are read, B and H. For SectCylinder and SectSteelCircleTube
                        // these are the outer and inner diameters, as labelled in their table
                        // rows.
                        dic.Add("B", listPara[0]);
                        dic.Add("H", listPara[1]);
                        break;
                    }
                // HTG reads two values, stored only under lowercase b and h. HTG has no rows in
                // GetSectionTable and is listed only by the beam path and family lookups, so both
                // column lookups return an empty string for it.
                case SectionEnum.HTG:
                    {
                        dic.Add("b", listPara[0]);
                        dic.Add("h", listPara[1]);
                        break;
                    }
                // For SectHexagon with [400, 6], B = 400 is stored and the 6 is discarded.
                // SectCircle with [400] gives B = 400. One entry is enough for all four sections.
                case SectionEnum.SectCircle:
                case SectionEnum.SectPolygon:
                case SectionEnum.SectHexagon:
                case SectionEnum.SectOctagon:
                    {
                        // Only the first value is read. For the polygon sections GetSectionTable
                        // also offers a side count as a second row, but that value is not stored
                        // here.
                        dic.Add("B", listPara[0]);
                        break;
                    }
            }
            // The caller receives the dictionary only when every index read in the chosen case
            // exists. If it is passed to GetBeamType or GetColumnType, every value goes through
            // ToAPI and the keys stay as they are.
            return dic;
        }


        /// <summary>
        /// 根据截面类型获取截面DataTable
        /// </summary>
        public static System.Data.DataTable GetSectionTable(this SectionEnum SectionType)
        {
            // The table always has these three columns. A section with no case below, such as
            // BJMHSteel, WingCrossSteel or either architectural column, comes back with the
            // columns but no rows.
            System.Data.DataTable dt = new System.Data.DataTable();
            // Each row's label goes here, such as 矩形宽度B(mm). For most concrete and composite
            // sections, the letter before the unit is the key GetSectionPara stores that row's
            // value under. The standard steel labels (h, b, tw and the like) have no counterpart
            // in GetSectionPara.
            dt.Columns.Add("ParamName", typeof(string));
            // DefaultValue is typed string, so the numeric defaults below are converted to text as
            // they are stored: 400 becomes "400" and 4.5 becomes "4.5". Readers must parse them
            // back before using them as numbers.
            dt.Columns.Add("DefaultValue", typeof(string));
            // For the concrete and composite sections, ParamValue holds an int[] of offered sizes.
            // The standard steel sections further down add only two cells per row, so their
            // ParamValue is left as DBNull.Value.
            dt.Columns.Add("ParamValue", typeof(object));
            // Only sections with a case below get rows. All sizes are in millimetres, as the
            // labels state.
            switch (SectionType)
            {
                // Both rows default to 400, and 400 is in both offered lists. The height list runs
                // to 1800, while the width list stops at 1500.
                case SectionEnum.SectRect:
                    {
                        // In each concrete or composite section the rows follow the order in which
                        // GetSectionPara reads that section's values.
                        dt.Rows.Add(new object[] { "矩形宽度B(mm)", 400, new int[] { 250, 300, 350, 400, 450, 500, 550, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "矩形高度H(mm)", 400, new int[] { 300, 350, 400, 450, 500, 550, 600, 700, 800, 900, 1000, 1200, 1500, 1800 } });
                        break;
                    }
                case SectionEnum.SectCircle:
                    {
                        // This section has one diameter row with default 400, which is the value
                        // GetSectionPara stores as B.
                        dt.Rows.Add(new object[] { "圆形直径B(mm)", 400, new int[] { 300, 400, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500, 1800 } });
                        break;
                    }
                case SectionEnum.SectHexagon:
                case SectionEnum.SectOctagon:
                case SectionEnum.SectPolygon:
                    {
                        // The three polygon sections share these rows. GetColumnFamily gives
                        // SectHexagon and SectOctagon their own families and returns an empty
                        // string for SectPolygon. The side count row is the only place this table
                        // tells 6 sides from 8.
                        dt.Rows.Add(new object[] { "外接圆直径B(mm)", 400, new int[] { 300, 400, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500, 1800 } });
                        // Only 6 and 8 sides are offered, and the default is 6.
                        dt.Rows.Add(new object[] { "多边形边数N(mm)", 6, new int[] { 6, 8 } });
                        break;
                    }
                case SectionEnum.SectIShaped:
                    {
                        // The defaults in row order are 120, 800, 500, 150, 500, 150. Passed back
                        // unchanged to GetSectionPara, they give the six keys B, H, U, T, D, F.
                        dt.Rows.Add(new object[] { "腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 800, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1800 } });
                        dt.Rows.Add(new object[] { "上翼缘宽度U(mm)", 500, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "上翼缘厚度T(mm)", 150, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "下翼缘宽度D(mm)", 500, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "下翼缘厚度F(mm)", 150, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        break;
                    }
                case SectionEnum.SectGroove:
                    {
                        // Two labels here end in the sign note （左为+） instead of (mm), so even
                        // among concrete sections the unit suffix is not part of every label.
                        // Their values still land on U and D in GetSectionPara.
                        dt.Rows.Add(new object[] { "腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 600, new int[] { 600, 800, 1000, 1100, 1200, 1300, 1400, 1500 } });
                        dt.Rows.Add(new object[] { "上翼缘宽度U（左为+）", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800 } });
                        dt.Rows.Add(new object[] { "上翼缘厚度T(mm)", 150, new int[] { 150, 200, 250, 300 } });
                        dt.Rows.Add(new object[] { "下翼缘宽度D（左为+）", 500, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800 } });
                        dt.Rows.Add(new object[] { "下翼缘厚度F(mm)", 150, new int[] { 150, 200, 250, 300 } });
                        break;
                    }
                case SectionEnum.SectCross:
                    {
                        // Here U is a distance from the top edge to the flange, and D and F are
                        // the left and right flange widths, each defaulting to 300. The letters
                        // follow GetSectionPara's order but not the I-shape's meanings.
                        dt.Rows.Add(new object[] { "腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 1000, new int[] { 400, 500, 600, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 } });
                        dt.Rows.Add(new object[] { "翼缘上边矩U(mm)", 400, new int[] { 100, 150, 200, 250, 300, 400, 500, 600, 700 } });
                        dt.Rows.Add(new object[] { "翼缘厚度T(mm)", 150, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "翼缘左宽度D(mm)", 300, new int[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 600, 700 } });
                        dt.Rows.Add(new object[] { "翼缘右宽度F(mm)", 300, new int[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 600, 700 } });
                        break;
                    }
                case SectionEnum.SectTShaped:
                    {
                        // There are only four rows, with no U or T row. This matches the T-shape
                        // case in GetSectionPara, which reads D and F as the third and fourth
                        // values. The defaults give B = 120, H = 500, D = 500 and F = 120.
                        dt.Rows.Add(new object[] { "腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "截面总高度H（上为+）", 500, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "翼缘宽度D(mm)", 500, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "翼缘厚度F(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        break;
                    }
                case SectionEnum.SectBox:
                    {
                        // All four wall thickness rows share the default 120 and the same list of
                        // nine sizes. Only the letter at the end of each label differs in meaning.
                        dt.Rows.Add(new object[] { "截面总宽度B(mm)", 600, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 600, new int[] { 400, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "上边缘厚度U(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "左边缘厚度T(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "上边缘厚度D(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "左边缘厚度F(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        break;
                    }
                case SectionEnum.SectCylinder:
                    {
                        // The defaults 800 and 700 leave a ring 50 thick: (800 - 700) / 2 = 50.
                        // Nothing in this table relates the outer list to the inner list.
                        dt.Rows.Add(new object[] { "外圆直径B(mm)", 800, new int[] { 600, 700, 800, 900, 1000, 1100, 1200 } });
                        dt.Rows.Add(new object[] { "内圆直径H(mm)", 700, new int[] { 500, 600, 700 } });
                        break;
                    }
                case SectionEnum.SectGrooveCombin:
                    {
                        // F is the least distance between the two channel legs, per its label, and
                        // U is marked as an outward extension. The defaults in order are 120, 800,
                        // 300, 300, 150, 150.
                        dt.Rows.Add(new object[] { "腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 800, new int[] { 600, 700, 800, 900, 1000, 1100, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "上翼缘宽度U（外伸+）", 300, new int[] { 200, 250, 300, 350, 400, 450, 500 } });
                        dt.Rows.Add(new object[] { "翼缘厚度T(mm)", 300, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "下翼缘宽度D(mm)", 150, new int[] { 150, 200, 250, 300, 350, 400, 450, 500 } });
                        dt.Rows.Add(new object[] { "肢间最小距离F(mm)", 150, new int[] { 150, 180, 200, 250, 300, 350, 400 } });
                        break;
                    }
                case SectionEnum.SectWingCross:
                    {
                        // The four rows B, H, T, F have defaults 120, 1000, 120, 500. There is no
                        // U or D row, matching the four-value read in GetSectionPara.
                        dt.Rows.Add(new object[] { "工形腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300 } });
                        dt.Rows.Add(new object[] { "工形截面总高H(mm)", 1000, new int[] { 600, 800, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1800 } });
                        dt.Rows.Add(new object[] { "工形翼缘厚度T(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300 } });
                        dt.Rows.Add(new object[] { "工形翼缘宽度F(mm)", 500, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800 } });
                        break;
                    }
                case SectionEnum.SectLShaped:
                    {
                        // The labels for H and D carry the sign notes 上为+ and 左为+. The defaults
                        // 120, 500, 500, 120 map to B, H, D, F.
                        dt.Rows.Add(new object[] { "腹板厚度B(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        dt.Rows.Add(new object[] { "截面总高度H（上为+）", 500, new int[] { 500, 600, 700, 800, 900, 1000, 1100, 1200 } });
                        dt.Rows.Add(new object[] { "翼缘宽度D（左为+）", 500, new int[] { 500, 600, 700, 800, 900, 1000, 1100, 1200 } });
                        dt.Rows.Add(new object[] { "翼缘厚度F(mm)", 120, new int[] { 100, 120, 150, 180, 200, 250, 300, 350, 400 } });
                        break;
                    }
                case SectionEnum.SectTrapezium:
                    {
                        // T and F are the left and right extensions of the top edge, with positive
                        // values outward (外伸+), and both default to 150. The base and the height
                        // both default to 400.
                        dt.Rows.Add(new object[] { "梯形底度B(mm)", 400, new int[] { 350, 400, 450, 500, 600, 700, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "梯形高度H(mm)", 400, new int[] { 400, 450, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "上边左侧伸长T（外伸+）", 150, new int[] { 100, 150, 200, 250, 300, 350, 400, 500, 600 } });
                        dt.Rows.Add(new object[] { "上边右侧伸长F（外伸+）", 150, new int[] { 100, 150, 200, 250, 300, 350, 400, 500, 600 } });
                        break;
                    }
                case SectionEnum.SectHang:
                    {
                        // GetSectionPara reads the three rows W, H1 and H2 at indices 0, 1 and 2.
                        // This is the only section in the table with a W row.
                        dt.Rows.Add(new object[] { "梁宽W(mm)", 400, new int[] { 350, 400, 450, 500, 600, 700, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "梁高度H1(mm)", 300, new int[] { 400, 450, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "梁高度H2(mm)", 500, new int[] { 400, 450, 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        break;
                    }
                case SectionEnum.SectRectSteelIShaped:
                    {
                        // The first two rows size the concrete and the last four the steel
                        // I-section inside it. The defaults in order are 500, 500, 19, 350, 350,
                        // 19, so U = 19 is the web and T = 350 the steel height.
                        dt.Rows.Add(new object[] { "截面总宽度B(mm)", 500, new int[] { 400, 450, 500, 550, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 500, new int[] { 400, 450, 500, 550, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "工形钢腹板厚U(mm)", 19, new int[] { 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 40 } });
                        dt.Rows.Add(new object[] { "工形钢总高度T(mm)", 350, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘宽D(mm)", 350, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘厚F(mm)", 19, new int[] { 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 24, 25, 28, 35 } });
                        break;
                    }
                case SectionEnum.SectRectSteelBox:
                    {
                        // The defaults 500, 500, 350, 350, 20, 20 describe a 350 by 350 steel box
                        // with 20 walls inside a 500 by 500 concrete section.
                        dt.Rows.Add(new object[] { "截面总宽度B(mm)", 500, new int[] { 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 500, new int[] { 500, 600, 700, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "箱形截面总宽U(mm)", 350, new int[] { 350, 400, 450, 500, 550, 600, 700, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "箱形截面总高T(mm)", 350, new int[] { 350, 400, 450, 500, 550, 600, 700, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "箱形上下壁厚度D(mm)", 20, new int[] { 10, 12, 14, 16, 18, 20, 25, 28, 32, 35, 40 } });
                        dt.Rows.Add(new object[] { "箱形左右壁厚度F(mm)", 20, new int[] { 10, 12, 14, 16, 18, 20, 25, 28, 32, 35, 40 } });
                        break;
                    }
                case SectionEnum.SectRectSteelWingCross:
                    {
                        // The order differs from SectRectSteelIShaped. Here T is the flange
                        // thickness and F the steel overall height, while U is still the web
                        // thickness. The defaults are 500, 500, 19, 19, 350, 300.
                        dt.Rows.Add(new object[] { "截面总宽度B(mm)", 500, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 500, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "工形钢腹板厚U(mm)", 19, new int[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 50 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘厚T(mm)", 19, new int[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 50 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘宽D(mm)", 350, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        dt.Rows.Add(new object[] { "工形钢总高度F(mm)", 300, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        break;
                    }
                case SectionEnum.SectRectSteelTube:
                    {
                        // Two concrete rows are followed by two steel tube rows. The tube diameter
                        // list stops at 500 and the wall list at 40.
                        dt.Rows.Add(new object[] { "截面总宽度B(mm)", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "截面总高度H(mm)", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "钢管外径U(mm)", 300, new int[] { 250, 300, 350, 400, 450, 500 } });
                        dt.Rows.Add(new object[] { "钢管管壁厚度T(mm)", 18, new int[] { 16, 18, 20, 25, 28, 32, 35, 40 } });
                        break;
                    }
                case SectionEnum.SectSteelCircleTube:
                    {
                        // These are the outer and inner diameter rows. The defaults 400 and 300
                        // give a wall of (400 - 300) / 2 = 50.
                        dt.Rows.Add(new object[] { "钢管外径B(mm)", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "钢管内径H(mm)", 300, new int[] { 300, 350, 400, 450, 550, 600, 650, 700, 750, 800, 850 } });
                        break;
                    }
                case SectionEnum.SectCircleSteelTube:
                    {
                        // These three rows are labelled B, H and T, and GetSectionPara reads them
                        // at indices 0, 1 and 2. The defaults are 400, 300, 18.
                        dt.Rows.Add(new object[] { "圆形砼截面直径B(mm)", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200 } });
                        dt.Rows.Add(new object[] { "钢管外径H(mm)", 300, new int[] { 250, 300, 350, 400, 450, 500, 550, 600, 700, 750, 800 } });
                        dt.Rows.Add(new object[] { "钢管管壁厚度T(mm)", 18, new int[] { 16, 18, 20, 25, 28, 32, 35, 40, 45, 50 } });
                        break;
                    }
                case SectionEnum.SectSteelBoxTube:
                    {
                        // There are no concrete rows, and the first row is already U, which lines
                        // up with GetSectionPara reading this section's U from index 0. The
                        // defaults are 400, 400, 20, 20.
                        dt.Rows.Add(new object[] { "箱形截面宽度U(mm)", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "箱形截面高度T(mm)", 400, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "箱形上下壁厚度D(mm)", 20, new int[] { 16, 18, 20, 25, 28, 32, 35, 40 } });
                        dt.Rows.Add(new object[] { "箱形左右壁厚度F(mm)", 20, new int[] { 16, 18, 20, 25, 28, 32, 35, 40 } });
                        break;
                    }
                case SectionEnum.SectCircleSteelIShape:
                    {
                        // There are five rows in the order B, U, F, D, T, with no H row. The
                        // defaults are 500, 19, 19, 350, 300.
                        dt.Rows.Add(new object[] { "圆形砼截面直径B(mm)", 500, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "工形钢腹板厚U(mm)", 19, new int[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 50 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘厚F(mm)", 19, new int[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 50 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘宽D(mm)", 350, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        dt.Rows.Add(new object[] { "工形钢总高度T(mm)", 300, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        break;
                    }
                case SectionEnum.SectCircleSteelWingCross:
                    {
                        // The letters are the same as for SectCircleSteelIShape, but per the
                        // labels F is now the steel overall height and T the flange thickness. The
                        // defaults are 500, 19, 300, 350, 19.
                        dt.Rows.Add(new object[] { "圆形砼截面直径B(mm)", 500, new int[] { 400, 450, 500, 550, 600, 650, 700, 750, 800, 900, 1000, 1200, 1500 } });
                        dt.Rows.Add(new object[] { "工形钢腹板厚U(mm)", 19, new int[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 50 } });
                        dt.Rows.Add(new object[] { "工形钢总高度F(mm)", 300, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘宽D(mm)", 350, new int[] { 300, 350, 400, 450, 500, 600, 700, 800, 900, 1000 } });
                        dt.Rows.Add(new object[] { "工形钢翼缘厚T(mm)", 19, new int[] { 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 25, 28, 31, 35, 50 } });
                        break;
                    }
                case SectionEnum.HotRolledGSteel:
                    {
                        // Each standard steel entry describes one designation. The first row holds
                        // its name under 型号, so DefaultValue mixes a text designation with
                        // dimension values. The following rows give single dimensions with no list
                        // of choices.
                        dt.Rows.Add(new object[] { "型号", "GB-I10" });
                        // The six dimension rows that follow belong to the one designation in the
                        // 型号 row above. This table offers no other designation for the section.
                        dt.Rows.Add(new object[] { "h(mm)", 100 });
                        dt.Rows.Add(new object[] { "b(mm)", 68 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.5 });
                        dt.Rows.Add(new object[] { "t(mm)", 7.6 });
                        dt.Rows.Add(new object[] { "r(mm)", 6.5 });
                        dt.Rows.Add(new object[] { "r1(mm)", 3.3 });
                        break;
                    }
                case SectionEnum.HotRolledLGSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "YB-I10" });
                        dt.Rows.Add(new object[] { "h(mm)", 100 });
                        // The row labels are the same as for the ordinary I-beam, but the flange
                        // is narrower: b is 55 here against 68 for GB-I10, at the same h of 100.
                        dt.Rows.Add(new object[] { "b(mm)", 55 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.5 });
                        dt.Rows.Add(new object[] { "t(mm)", 7.2 });
                        dt.Rows.Add(new object[] { "r(mm)", 7 });
                        dt.Rows.Add(new object[] { "r1(mm)", 2.5 });
                        break;
                    }
                case SectionEnum.HotRolledAngleIron:
                    {
                        dt.Rows.Add(new object[] { "型号", "L20x3" });
                        // An equal-leg angle has one leg size, b. The designation L20x3 repeats b
                        // = 20 and t = 3.
                        dt.Rows.Add(new object[] { "b(mm)", 20 });
                        dt.Rows.Add(new object[] { "t(mm)", 3 });
                        dt.Rows.Add(new object[] { "r(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledNAngleIron:
                    {
                        dt.Rows.Add(new object[] { "型号", "L110x70x7" });
                        // This row alone is labelled b1 without a unit. It holds the long leg, 110
                        // from L110x70x7, and b holds the short leg, 70.
                        dt.Rows.Add(new object[] { "b1", 110 });
                        dt.Rows.Add(new object[] { "b(mm)", 70 });
                        dt.Rows.Add(new object[] { "t(mm)", 7 });
                        dt.Rows.Add(new object[] { "r(mm)", 10 });
                        break;
                    }
                case SectionEnum.LwAngleIron:
                    {
                        // There are only b and t rows and no r row: t = 1.5 as in L30X1.5.
                        dt.Rows.Add(new object[] { "型号", "L30X1.5" });
                        dt.Rows.Add(new object[] { "b(mm)", 30 });
                        dt.Rows.Add(new object[] { "t(mm)", 1.5 });
                        break;
                    }
                case SectionEnum.LwYappAngleIron:
                    {
                        dt.Rows.Add(new object[] { "型号", "40X15X2.0" });
                        dt.Rows.Add(new object[] { "b(mm)", 40 });
                        // a = 15 is the middle number of 40X15X2.0. b = 40 and t = 2 complete the
                        // designation.
                        dt.Rows.Add(new object[] { "a(mm)", 15 });
                        dt.Rows.Add(new object[] { "t(mm)", 2 });
                        break;
                    }
                case SectionEnum.HotRolledHWSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "HW100X100" });
                        dt.Rows.Add(new object[] { "h(mm)", 100 });
                        dt.Rows.Add(new object[] { "b(mm)", 100 });
                        dt.Rows.Add(new object[] { "tw(mm)", 6 });
                        dt.Rows.Add(new object[] { "tf(mm)", 8 });
                        dt.Rows.Add(new object[] { "r(mm)", 8 });
                        break;
                    }
                case SectionEnum.HotRolledHNSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "HN100X50" });
                        // HN100X50 gives h = 100 and b = 50, with the same row labels as the HW
                        // entry.
                        dt.Rows.Add(new object[] { "h(mm)", 100 });
                        dt.Rows.Add(new object[] { "b(mm)", 50 });
                        dt.Rows.Add(new object[] { "tw(mm)", 5 });
                        dt.Rows.Add(new object[] { "tf(mm)", 7 });
                        dt.Rows.Add(new object[] { "r(mm)", 8 });
                        break;
                    }
                case SectionEnum.HotRolledCSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "C5" });
                        // The channel rows use the I-beam labels, including r1. C5 has h = 50 and
                        // b = 37.
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "b(mm)", 37 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.5 });
                        dt.Rows.Add(new object[] { "t(mm)", 13.5 });
                        dt.Rows.Add(new object[] { "r(mm)", 7 });
                        dt.Rows.Add(new object[] { "r1(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledLCSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "YB-C5" });
                        // YB-C5 shares h = 50 with C5 but has b = 32 and tw = 4.4. The same six
                        // values reappear under both light channel combinations below.
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "b(mm)", 32 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.4 });
                        dt.Rows.Add(new object[] { "t(mm)", 7 });
                        dt.Rows.Add(new object[] { "r(mm)", 6 });
                        dt.Rows.Add(new object[] { "r1(mm)", 2.5 });
                        break;
                    }
                case SectionEnum.LwCSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "60X30X2.5" });
                        // 60X30X2.5 gives h, b and t directly, with no radius rows.
                        dt.Rows.Add(new object[] { "h(mm)", 60 });
                        dt.Rows.Add(new object[] { "b(mm)", 30 });
                        dt.Rows.Add(new object[] { "t(mm)", 2.5 });
                        break;
                    }
                case SectionEnum.LwYappCSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "80X40X15X2.0" });
                        // 80X40X15X2.0 reads as h = 80, b = 40, a = 15 and t = 2, in the order of
                        // its rows.
                        dt.Rows.Add(new object[] { "h(mm)", 80 });
                        dt.Rows.Add(new object[] { "b(mm)", 40 });
                        dt.Rows.Add(new object[] { "a(mm)", 15 });
                        dt.Rows.Add(new object[] { "t(mm)", 2 });
                        break;
                    }
                case SectionEnum.HotRolledJHSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "YB-H300X200X6X10" });
                        // YB-H300X200X6X10 lists h, b, tw and tf in the designation's own order:
                        // 300, 200, 6, 10.
                        dt.Rows.Add(new object[] { "h(mm)", 300 });
                        dt.Rows.Add(new object[] { "b(mm)", 200 });
                        dt.Rows.Add(new object[] { "tw(mm)", 6 });
                        dt.Rows.Add(new object[] { "tf(mm)", 10 });
                        break;
                    }
                case SectionEnum.HotRolledLJHSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "100X50" });
                        // The designation 100X50 has no prefix, unlike the other H entries. tw =
                        // 3.5 and tf = 5.
                        dt.Rows.Add(new object[] { "h(mm)", 100 });
                        dt.Rows.Add(new object[] { "b(mm)", 50 });
                        dt.Rows.Add(new object[] { "tw(mm)", 3.5 });
                        dt.Rows.Add(new object[] { "tf(mm)", 5 });
                        break;
                    }
                case SectionEnum.TCutSect:
                    {
                        dt.Rows.Add(new object[] { "型号", "TW50X100" });
                        // This is the only standard entry with an uppercase B label and t1/t2
                        // thickness rows. TW50X100 gives h = 50 and B = 100.
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "B(mm)", 100 });
                        dt.Rows.Add(new object[] { "t1(mm)", 6 });
                        dt.Rows.Add(new object[] { "t2(mm)", 8 });
                        dt.Rows.Add(new object[] { "r(mm)", 8 });
                        break;
                    }
                case SectionEnum.SquareSteelTube:
                    {
                        dt.Rows.Add(new object[] { "型号", "25X1.5" });
                        // 25X1.5 gives h = 25 and t = 1.5. There is no b row.
                        dt.Rows.Add(new object[] { "h(mm)", 25 });
                        dt.Rows.Add(new object[] { "t(mm)", 1.5 });
                        break;
                    }
                case SectionEnum.LwZSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "100x40x20x2.0" });
                        // 100x40x20x2.0 maps to h, b, a, t in row order, the same labels as
                        // LwYappCSteel.
                        dt.Rows.Add(new object[] { "h(mm)", 100 });
                        dt.Rows.Add(new object[] { "b(mm)", 40 });
                        dt.Rows.Add(new object[] { "a(mm)", 20 });
                        dt.Rows.Add(new object[] { "t(mm)", 2 });
                        break;
                    }
                case SectionEnum.LwXZSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "140X50X20X2.0" });
                        // The four labels are the same as for LwZSteel. 140X50X20X2.0 gives h =
                        // 140, b = 50, a = 20 and t = 2.
                        dt.Rows.Add(new object[] { "h(mm)", 140 });
                        dt.Rows.Add(new object[] { "b(mm)", 50 });
                        dt.Rows.Add(new object[] { "a(mm)", 20 });
                        dt.Rows.Add(new object[] { "t(mm)", 2 });
                        break;
                    }
                case SectionEnum.LwJCircleSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "25X1.5" });
                        // This round tube uses d for the diameter. 25X1.5 gives d = 25 and t =
                        // 1.5.
                        dt.Rows.Add(new object[] { "d(mm)", 25 });
                        dt.Rows.Add(new object[] { "t(mm)", 1.5 });
                        break;
                    }
                case SectionEnum.HotRolledAngleIronCombine:
                    {
                        dt.Rows.Add(new object[] { "型号", "2L20x3" });
                        // The rows and values are the same as for HotRolledAngleIron; only the
                        // designation gains the 2L prefix. HotRolledCrossAngelIronCombine below
                        // repeats them exactly.
                        dt.Rows.Add(new object[] { "b(mm)", 20 });
                        dt.Rows.Add(new object[] { "t(mm)", 3 });
                        dt.Rows.Add(new object[] { "r(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledAngleIronLCombine:
                    {
                        dt.Rows.Add(new object[] { "型号", "2L25x16x3" });
                        // Here B1 = 25 and b = 16. The short-edge combination below swaps them to
                        // 16 and 25 under the same designation 2L25x16x3, so the two are told
                        // apart by the enum value, not by 型号.
                        dt.Rows.Add(new object[] { "B1(mm)", 25 });
                        dt.Rows.Add(new object[] { "b(mm)", 16 });
                        dt.Rows.Add(new object[] { "t(mm)", 3 });
                        dt.Rows.Add(new object[] { "r(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledAngleIronSCombine:
                    {
                        dt.Rows.Add(new object[] { "型号", "2L25x16x3" });
                        // The same designation as the long-edge entry holds the swapped legs: B1 =
                        // 16, b = 25.
                        dt.Rows.Add(new object[] { "B1(mm)", 16 });
                        dt.Rows.Add(new object[] { "b(mm)", 25 });
                        dt.Rows.Add(new object[] { "t(mm)", 3 });
                        dt.Rows.Add(new object[] { "r(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledCrossAngelIronCombine:
                    {
                        dt.Rows.Add(new object[] { "型号", "2L20x3" });
                        dt.Rows.Add(new object[] { "b(mm)", 20 });
                        dt.Rows.Add(new object[] { "t(mm)", 3 });
                        dt.Rows.Add(new object[] { "r(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledCSteelCombine:
                    {
                        dt.Rows.Add(new object[] { "型号", "GB-2C5" });
                        // The dimensions are the same as HotRolledCSteel's C5; only the
                        // designation changes, to GB-2C5. HotRolledCSteelCombine2 uses the same
                        // values under 2C5.
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "b(mm)", 37 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.5 });
                        dt.Rows.Add(new object[] { "t(mm)", 13.5 });
                        dt.Rows.Add(new object[] { "r(mm)", 7 });
                        dt.Rows.Add(new object[] { "r1(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledLCSteelCombine:
                    {
                        dt.Rows.Add(new object[] { "型号", "YB-2C5" });
                        // These are the same six values as HotRolledLCSteel. This entry and
                        // HotRolledLCSteelCombine2 also share the designation YB-2C5.
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "b(mm)", 32 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.4 });
                        dt.Rows.Add(new object[] { "t(mm)", 7 });
                        dt.Rows.Add(new object[] { "r(mm)", 6 });
                        dt.Rows.Add(new object[] { "r1(mm)", 2.5 });
                        break;
                    }
                case SectionEnum.HotRolledCSteelCombine2:
                    {
                        dt.Rows.Add(new object[] { "型号", "2C5" });
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "b(mm)", 37 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.5 });
                        dt.Rows.Add(new object[] { "t(mm)", 13.5 });
                        dt.Rows.Add(new object[] { "r(mm)", 7 });
                        dt.Rows.Add(new object[] { "r1(mm)", 3.5 });
                        break;
                    }
                case SectionEnum.HotRolledLCSteelCombine2:
                    {
                        dt.Rows.Add(new object[] { "型号", "YB-2C5" });
                        dt.Rows.Add(new object[] { "h(mm)", 50 });
                        dt.Rows.Add(new object[] { "b(mm)", 32 });
                        dt.Rows.Add(new object[] { "tw(mm)", 4.4 });
                        dt.Rows.Add(new object[] { "t(mm)", 7 });
                        dt.Rows.Add(new object[] { "r(mm)", 6 });
                        dt.Rows.Add(new object[] { "r1(mm)", 2.5 });
                        break;
                    }
                case SectionEnum.HJGSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "300X6X200X10" });
                        // The row order is h, tw, b, t, following the designation 300X6X200X10.
                        // That differs from HotRolledJHSteel's h, b, tw, tf, so code that reads
                        // rows by position must handle the two sections separately.
                        dt.Rows.Add(new object[] { "h(mm)", 300 });
                        dt.Rows.Add(new object[] { "tw(mm)", 6 });
                        dt.Rows.Add(new object[] { "b(mm)", 200 });
                        dt.Rows.Add(new object[] { "t(mm)", 10 });
                        break;
                    }
                case SectionEnum.HJCSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "400X300X10X125X80X10" });
                        // From here on the labels carry no (mm) suffix. Code that matches rows by
                        // label text must not expect the unit in these names.
                        dt.Rows.Add(new object[] { "h", 400 });
                        // 400X300X10X125X80X10 reads as h = 400, h1 = 300, t1 = 10, b = 125, b1 =
                        // 80 and t = 10, in row order.
                        dt.Rows.Add(new object[] { "h1", 300 });
                        dt.Rows.Add(new object[] { "t1", 10 });
                        dt.Rows.Add(new object[] { "b", 125 });
                        dt.Rows.Add(new object[] { "b1", 80 });
                        dt.Rows.Add(new object[] { "t", 10 });
                        break;
                    }
                case SectionEnum.HRCircleSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "32X2.5" });
                        // The round entries have only d and t, or d alone for CircleSteel. 32X2.5
                        // gives d = 32 and t = 2.5.
                        dt.Rows.Add(new object[] { "d", 32 });
                        dt.Rows.Add(new object[] { "t", 2.5 });
                        break;
                    }
                case SectionEnum.HJCircleSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "180X9" });
                        dt.Rows.Add(new object[] { "d", 180 });
                        dt.Rows.Add(new object[] { "t", 9 });
                        break;
                    }
                case SectionEnum.CircleSteel:
                    {
                        dt.Rows.Add(new object[] { "型号", "D-120" });
                        // CircleSteel is the only entry with a single dimension row. Its
                        // designation D-120 carries the same 120 as d.
                        dt.Rows.Add(new object[] { "d", 120 });
                        break;
                    }
            }
            // For a section with rows, DefaultValue is non-null text in every row. ParamValue
            // holds an int[] only in the concrete and composite cases.
            return dt;
        }

        /// <summary>
        /// 返回插入参数的列表
        /// </summary>
        public static DataTable GetInsertParaTable()
        {
            // Columns come before Rows in this initializer, and object initializers run in written
            // order, so the three columns exist before any row is added. A three-value row added
            // to a table with fewer columns would throw ArgumentException. The offsets step by 50
            // from 100 to 400 in each direction, with nothing between -100 and 0 or between 0 and
            // 100. The angle runs from -30 to 30 in steps of 5. Every default is 0, stored as the
            // text "0".
            return new DataTable()
            {
                Columns = { { "ParamName", typeof(string)}, { "DefaultValue", typeof(string)}, { "ParamValue", typeof(object)} },
                Rows =
                {
                    new object[]{"△x(mm)",0,new int[]{-400, -350, -300, -250, -200, -150, -100, 0, 100, 150, 200, 250, 300, 350, 400} },
                    new object[]{ "△y(mm)",0,new int[]{-400, -350, -300, -250, -200, -150, -100, 0, 100, 150, 200, 250, 300, 350, 400} },
                    new object[]{"转角a",0,new int[]{-30, -25, -20, -15, -10, -5, 0, 5, 10, 15, 20, 25, 30} }
                }
            };
        }


        /// <summary>
        /// 根据截面类型返回柱类别
        /// </summary>
        public static BuiltInCategory GetColumnType(this SectionEnum sect)
        {
            // Only the two architectural column sections map to OST_Columns. Every other value
            // falls to OST_StructuralColumns, including sections that the path and family lookups
            // do not list. This method therefore never returns an unset category.
            BuiltInCategory bic;
            // A SectionEnum value outside the declared members also reaches the default branch and
            // is treated as a structural column.
            switch (sect)
            {
                case SectionEnum.ArcSquareColum:
                case SectionEnum.ArcCircleColumn:
                    bic = BuiltInCategory.OST_Columns;
                    break;
                default:
                    bic = BuiltInCategory.OST_StructuralColumns;
                    break;
            }
            return bic;
        }

        /// <summary>
        /// 根据截面类型返回截面族路径
        /// </summary>
        public static string GetColumnPath(this SectionEnum sect)
        {
            // The result is a relative folder that ends in a backslash. A section not listed
            // below, such as SectHang, gets an empty string.
            string path = "";
            // The folder names have no leading separator, so they stay relative to whatever base
            // they are joined with.
            switch (sect)
            {
                case SectionEnum.SectSteelBoxTube:
                case SectionEnum.SectSteelCircleTube:
                case SectionEnum.SectCircleSteelIShape:
                case SectionEnum.SectCircleSteelTube:
                case SectionEnum.SectCircleSteelWingCross:
                case SectionEnum.SectRectSteelTube:
                case SectionEnum.SectRectSteelIShaped:
                case SectionEnum.SectRectSteelBox:
                case SectionEnum.SectRectSteelWingCross:
                    {
                        // SectSteelCircleTube and SectSteelBoxTube share this folder with the
                        // concrete-encased steel sections.
                        path = "结构柱\\型钢砼\\";
                        break;
                    }
                // All standard steel sections share one folder. GetColumnFamily returns a
                // different name for each of them.
                case SectionEnum.HotRolledGSteel:
                case SectionEnum.HotRolledLGSteel:
                case SectionEnum.HotRolledHWSteel:
                case SectionEnum.HotRolledHNSteel:
                case SectionEnum.HotRolledCSteel:
                case SectionEnum.HotRolledJHSteel:
                case SectionEnum.HotRolledLJHSteel:
                case SectionEnum.TCutSect:
                case SectionEnum.LwAngleIron:
                case SectionEnum.LwCSteel:
                case SectionEnum.LwYappAngleIron:
                case SectionEnum.LwYappCSteel:
                case SectionEnum.LwZSteel:
                case SectionEnum.LwXZSteel:
                case SectionEnum.HotRolledAngleIron:
                case SectionEnum.HotRolledNAngleIron:
                case SectionEnum.HotRolledLCSteel:
                case SectionEnum.HJCSteel:
                case SectionEnum.SquareSteelTube:
                case SectionEnum.LwJCircleSteel:
                case SectionEnum.HotRolledAngleIronCombine:
                case SectionEnum.HotRolledAngleIronLCombine:
                case SectionEnum.HotRolledAngleIronSCombine:
                case SectionEnum.HotRolledCrossAngelIronCombine:
                case SectionEnum.HotRolledCSteelCombine:
                case SectionEnum.HotRolledLCSteelCombine:
                case SectionEnum.HotRolledCSteelCombine2:
                case SectionEnum.HotRolledLCSteelCombine2:
                case SectionEnum.HJGSteel:
                case SectionEnum.HRCircleSteel:
                case SectionEnum.HJCircleSteel:
                case SectionEnum.CircleSteel:
                // WingCrossSteel has a folder and the family 交叉工形钢柱, but it has no GetSectionTable
                // rows and no GetSectionPara case.
                case SectionEnum.WingCrossSteel:
                    {
                        path = "结构柱\\标准型钢\\";
                        break;
                    }
                // BJMHSteel has a folder and a family name but no rows in GetSectionTable and no
                // case in GetSectionPara.
                case SectionEnum.BJMHSteel:
                    {
                        path = "结构柱\\变截面\\";
                        break;
                    }
                case SectionEnum.ArcSquareColum:
                case SectionEnum.ArcCircleColumn:
                    {
                        // These two use the architectural column folder, which matches
                        // GetColumnType returning OST_Columns for them.
                        path = "建筑柱\\";
                        break;
                    }
                // Fifteen concrete sections share 结构柱\砼\. SectPolygon gets this folder but an
                // empty family name from GetColumnFamily.
                case SectionEnum.SectRect:
                case SectionEnum.SectIShaped:
                case SectionEnum.SectCircle:
                case SectionEnum.SectPolygon:
                case SectionEnum.SectHexagon:
                case SectionEnum.SectOctagon:
                case SectionEnum.SectGroove:
                case SectionEnum.SectCross:
                case SectionEnum.SectBox:
                case SectionEnum.SectCylinder:
                case SectionEnum.SectGrooveCombin:
                case SectionEnum.SectWingCross:
                case SectionEnum.SectTrapezium:
                case SectionEnum.SectLShaped:
                case SectionEnum.SectTShaped:
                    {
                        path = "结构柱\\砼\\";
                        break;
                    }
            }
            return path;
        }

        /// <summary>
        /// 根据截面类型返回截面族类别
        /// </summary>
        public static string GetColumnFamily(this SectionEnum sect)
        {
            // Family names are returned without a file extension. A section not listed below, such
            // as SectHang, gives an empty string.
            string family = "";
            // For most standard steel sections the column name is the beam name from GetBeamFamily
            // with 柱 added, but not for all. The welded tube is 焊接钢管 as a beam and 热轧焊接钢管柱 as a
            // column, and the equal-leg pair is 热轧等边角钢组合 against 热轧等边双角钢柱. A column name therefore
            // cannot be built by appending 柱.
            switch (sect)
            {
                case SectionEnum.SectRect:
                    {
                        // Among the column names, only this one and ArcSquareColum's carry the
                        // _ZENTANOR suffix.
                        family = "矩形柱_ZENTANOR";
                        break;
                    }
                case SectionEnum.SectIShaped:
                    {
                        family = "工形柱";
                        break;
                    }
                // SectHexagon and SectOctagon have their own families. SectPolygon shares their
                // table rows but has no case here, so it gets an empty string.
                case SectionEnum.SectHexagon:
                    {
                        family = "六边形柱";
                        break;
                    }
                case SectionEnum.SectOctagon:
                    {
                        family = "八边形柱";
                        break;
                    }
                case SectionEnum.SectCircle:
                    {
                        family = "圆形柱";
                        break;
                    }
                case SectionEnum.SectGroove:
                    {
                        family = "槽形柱";
                        break;
                    }
                case SectionEnum.SectCross:
                    {
                        family = "十字形柱";
                        break;
                    }
                case SectionEnum.SectBox:
                    {
                        family = "箱形柱";
                        break;
                    }
                case SectionEnum.SectCylinder:
                    {
                        family = "环形柱";
                        break;
                    }
                case SectionEnum.SectGrooveCombin:
                    {
                        family = "双槽形柱";
                        break;
                    }
                case SectionEnum.SectWingCross:
                    {
                        family = "交叉工形柱";
                        break;
                    }
                case SectionEnum.SectTrapezium:
                    {
                        family = "梯形柱";
                        break;
                    }
                case SectionEnum.SectLShaped:
                    {
                        family = "L形柱";
                        break;
                    }
                case SectionEnum.SectTShaped:
                    {
                        family = "T形柱";
                        break;
                    }
                case SectionEnum.SectSteelCircleTube:
                    {
                        family = "圆形钢管砼";
                        break;
                    }
                case SectionEnum.SectSteelBoxTube:
                    {
                        family = "箱形钢管砼";
                        break;
                    }
                case SectionEnum.SectRectSteelIShaped:
                    {
                        family = "矩形砼内工形钢柱";
                        break;
                    }
                case SectionEnum.SectRectSteelBox:
                    {
                        family = "矩形砼内箱形钢柱";
                        break;
                    }
                case SectionEnum.SectRectSteelWingCross:
                    {
                        family = "矩形砼内交叉工字钢";
                        break;
                    }
                case SectionEnum.SectRectSteelTube:
                    {
                        family = "矩形砼内圆形钢管";
                        break;
                    }
                case SectionEnum.SectCircleSteelIShape:
                    {
                        family = "圆形砼内工字钢";
                        break;
                    }
                case SectionEnum.SectCircleSteelTube:
                    {
                        family = "圆形砼内圆形钢管";
                        break;
                    }
                case SectionEnum.SectCircleSteelWingCross:
                    {
                        family = "圆形砼内交叉工字钢";
                        break;
                    }
                case SectionEnum.HotRolledGSteel:
                    {
                        family = "热轧普通工字钢柱";
                        break;
                    }
                case SectionEnum.HotRolledLGSteel:
                    {
                        family = "热轧轻型工字钢柱";
                        break;
                    }
                // HJGSteel, and HJCSteel with 焊接槽型钢柱 below, have column families but no case in
                // GetBeamPath or GetBeamFamily, so both beam lookups return an empty string for
                // them.
                case SectionEnum.HJGSteel:
                    {
                        family = "焊接工字钢柱";
                        break;
                    }
                case SectionEnum.HotRolledHWSteel:
                    {
                        family = "热轧宽翼缘H型钢柱";
                        break;
                    }
                case SectionEnum.HotRolledHNSteel:
                    {
                        family = "热轧窄翼缘H型钢柱";
                        break;
                    }
                case SectionEnum.HotRolledJHSteel:
                    {
                        family = "热轧普通焊接H型钢柱";
                        break;
                    }
                case SectionEnum.HotRolledLJHSteel:
                    {
                        family = "热轧轻型焊接H型钢柱";
                        break;
                    }
                case SectionEnum.SquareSteelTube:
                    {
                        family = "冷弯薄壁方钢管柱";
                        break;
                    }
                case SectionEnum.LwZSteel:
                    {
                        family = "冷弯薄壁卷边Z型钢柱";
                        break;
                    }
                case SectionEnum.LwXZSteel:
                    {
                        family = "冷弯薄壁斜卷边Z型钢柱";
                        break;
                    }
                case SectionEnum.HotRolledAngleIron:
                    {
                        family = "热轧等边角钢柱";
                        break;
                    }
                case SectionEnum.HotRolledNAngleIron:
                    {
                        family = "热轧不等边角钢柱";
                        break;
                    }
                case SectionEnum.LwAngleIron:
                    {
                        family = "冷弯薄壁等边角钢柱";
                        break;
                    }
                case SectionEnum.LwYappAngleIron:
                    {
                        family = "冷弯卷边等边角钢柱";
                        break;
                    }
                case SectionEnum.HotRolledCSteel:
                    {
                        family = "热轧普通槽钢柱";
                        break;
                    }
                case SectionEnum.HotRolledLCSteel:
                    {
                        family = "热轧轻型槽钢柱";
                        break;
                    }
                case SectionEnum.HJCSteel:
                    {
                        family = "焊接槽型钢柱";
                        break;
                    }
                case SectionEnum.LwCSteel:
                    {
                        family = "冷弯薄壁槽钢柱";
                        break;
                    }
                case SectionEnum.LwYappCSteel:
                    {
                        family = "冷弯薄壁卷边槽钢柱";
                        break;
                    }
                case SectionEnum.TCutSect:
                    {
                        family = "T型钢柱";
                        break;
                    }
                case SectionEnum.LwJCircleSteel:
                    {
                        family = "冷弯焊接薄壁圆钢管柱";
                        break;
                    }
                case SectionEnum.HotRolledAngleIronCombine:
                    {
                        family = "热轧等边双角钢柱";
                        break;
                    }
                case SectionEnum.HotRolledAngleIronLCombine:
                    {
                        family = "热轧不等边角钢柱长边组合";
                        break;
                    }
                case SectionEnum.HotRolledAngleIronSCombine:
                    {
                        family = "热轧不等边角钢柱短边组合";
                        break;
                    }
                case SectionEnum.HotRolledCrossAngelIronCombine:
                    {
                        family = "热轧等边双角钢柱十字组合";
                        break;
                    }
                case SectionEnum.HotRolledCSteelCombine:
                    {
                        family = "热轧普通槽钢柱][组合";
                        break;
                    }
                case SectionEnum.HotRolledLCSteelCombine:
                    {
                        family = "热轧轻型槽钢柱][组合";
                        break;
                    }
                case SectionEnum.HotRolledCSteelCombine2:
                    {
                        family = "热轧普通槽钢柱[]组合";
                        break;
                    }
                case SectionEnum.HotRolledLCSteelCombine2:
                    {
                        family = "热轧轻型槽钢柱[]组合";
                        break;
                    }
                // The welded tube column keeps the 热轧 prefix, while the beam family for the same
                // section is plain 焊接钢管.
                case SectionEnum.HJCircleSteel:
                    {
                        family = "热轧焊接钢管柱";
                        break;
                    }
                case SectionEnum.HRCircleSteel:
                    {
                        family = "热轧无缝钢管柱";
                        break;
                    }
                case SectionEnum.CircleSteel:
                    {
                        family = "圆钢柱";
                        break;
                    }
                case SectionEnum.BJMHSteel:
                    {
                        family = "H形变截面柱";
                        break;
                    }
                // This family name differs from the concrete SectWingCross family 交叉工形柱 only by 钢,
                // so the two must not be mixed up when matching names.
                case SectionEnum.WingCrossSteel:
                    {
                        family = "交叉工形钢柱";
                        break;
                    }
                case SectionEnum.ArcSquareColum:
                    {
                        // ArcSquareColum uses the same family name as SectRect. The two differ
                        // only in folder (建筑柱 versus 结构柱\砼) and in category.
                        family = "矩形柱_ZENTANOR";
                        break;
                    }
                case SectionEnum.ArcCircleColumn:
                    {
                        // ArcCircleColumn's family is 圆柱, which is distinct from 圆形柱, the
                        // structural SectCircle family in this same switch.
                        family = "圆柱";
                        break;
                    }
            }
            return family;
        }

        /// <summary>
        /// 根据截面类型返回梁族路径
        /// </summary>
        public static string GetBeamPath(this SectionEnum sect)
        {
            // Only the sections listed below get a folder. Any other section, including the
            // polygon and groove concrete sections, returns an empty string.
            string path = "";
            // SectLShaped, SectWingCross, SectCylinder, SectGrooveCombin and the composite tube
            // sections such as SectRectSteelTube also return an empty string.
            switch (sect)
            {
                case SectionEnum.SectRect:
                case SectionEnum.SectIShaped:
                // SectCircle gets a beam folder here and the family 圆形梁 in GetBeamFamily, although
                // GetBeamSectItems offers no 圆形 beam.
                case SectionEnum.SectCircle:
                case SectionEnum.SectCross:
                case SectionEnum.SectBox:
                case SectionEnum.SectHang:
                case SectionEnum.SectTrapezium:
                case SectionEnum.SectTShaped:
                    {
                        // Concrete beams use the folder name 混凝土, while concrete columns use 砼, so
                        // a column path cannot stand in for a beam path.
                        path = "梁\\混凝土\\";
                        break;
                    }
                case SectionEnum.SectRectSteelIShaped:
                case SectionEnum.SectRectSteelBox:
                    {
                        // Only the two encased-steel beams offered under 型钢砼 in GetBeamSectItems
                        // come here.
                        path = "梁\\钢混凝土\\";
                        break;
                    }
                // This standard steel list matches GetColumnPath's, except that HJCSteel and
                // HJGSteel are absent and HTG is present.
                case SectionEnum.HotRolledGSteel:
                case SectionEnum.HotRolledLGSteel:
                case SectionEnum.HotRolledHWSteel:
                case SectionEnum.HotRolledHNSteel:
                case SectionEnum.HotRolledCSteel:
                case SectionEnum.HotRolledJHSteel:
                case SectionEnum.HotRolledLJHSteel:
                case SectionEnum.TCutSect:
                case SectionEnum.LwAngleIron:
                case SectionEnum.LwCSteel:
                case SectionEnum.LwYappAngleIron:
                case SectionEnum.LwYappCSteel:
                case SectionEnum.LwZSteel:
                case SectionEnum.LwXZSteel:
                case SectionEnum.HotRolledAngleIron:
                case SectionEnum.HotRolledNAngleIron:
                case SectionEnum.HotRolledLCSteel:
                case SectionEnum.SquareSteelTube:
                case SectionEnum.LwJCircleSteel:
                case SectionEnum.HotRolledAngleIronCombine:
                case SectionEnum.HotRolledAngleIronLCombine:
                case SectionEnum.HotRolledAngleIronSCombine:
                case SectionEnum.HotRolledCrossAngelIronCombine:
                case SectionEnum.HotRolledCSteelCombine:
                case SectionEnum.HotRolledLCSteelCombine:
                case SectionEnum.HotRolledCSteelCombine2:
                case SectionEnum.HotRolledLCSteelCombine2:
                case SectionEnum.HRCircleSteel:
                case SectionEnum.HJCircleSteel:
                case SectionEnum.CircleSteel:
                case SectionEnum.WingCrossSteel:
                // HTG appears only in the beam lookups and shares the standard steel beam folder.
                case SectionEnum.HTG:
                    {
                        path = "梁\\标准型钢\\";
                        break;
                    }
                case SectionEnum.BJMHSteel:
                    {
                        // The variable-section beam folder parallels the 结构柱\变截面\ column folder
                        // and, like it, has only BJMHSteel.
                        path = "梁\\变截面\\";
                        break;
                    }

            }
            return path;
        }

        /// <summary>
        /// 根据截面类型返回梁族类别
        /// </summary>
        public static string GetBeamFamily(this SectionEnum sect)
        {
            // Beam family names carry no extension. A section not listed below returns an empty
            // string.
            string family = "";
            // Unlike GetColumnFamily, this switch has no case for SectGroove, SectLShaped,
            // SectCylinder, SectGrooveCombin, SectWingCross, the polygon sections or the
            // architectural columns.
            switch (sect)
            {
                case SectionEnum.SectRect:
                    {
                        // The rectangle beam carries the same _ZENTANOR suffix as the rectangle
                        // column. It is the only beam name that does.
                        family = "矩形梁_ZENTANOR";
                        break;
                    }
                case SectionEnum.SectIShaped:
                    {
                        family = "工形梁";
                        break;
                    }
                case SectionEnum.SectCircle:
                    {
                        family = "圆形梁";
                        break;
                    }
                case SectionEnum.SectCross:
                    {
                        family = "十字形梁";
                        break;
                    }
                case SectionEnum.SectBox:
                    {
                        family = "箱形梁";
                        break;
                    }
                case SectionEnum.SectHang:
                    {
                        // SectHang is the beam offered as 悬挑 and appears only among the beam
                        // lookups. The column path and family lookups return an empty string for
                        // it.
                        family = "悬挑梁";
                        break;
                    }
                case SectionEnum.SectTrapezium:
                    {
                        family = "梯形梁";
                        break;
                    }
                case SectionEnum.SectRectSteelIShaped:
                    {
                        // These two names have no 梁 ending and equal the 型钢砼 strings in
                        // GetBeamSectItems.
                        family = "矩形砼内工形钢";
                        break;
                    }
                case SectionEnum.SectRectSteelBox:
                    {
                        family = "矩形砼内箱形钢";
                        break;
                    }
                case SectionEnum.SectTShaped:
                    {
                        family = "T形梁";
                        break;
                    }
                case SectionEnum.HotRolledGSteel:
                    {
                        family = "热轧普通工字钢";
                        break;
                    }
                case SectionEnum.HotRolledLGSteel:
                    {
                        family = "热轧轻型工字钢";
                        break;
                    }
                case SectionEnum.HotRolledCSteel:
                    {
                        family = "热轧普通槽钢";
                        break;
                    }
                case SectionEnum.HotRolledLCSteel:
                    {
                        family = "热轧轻型槽钢";
                        break;
                    }
                case SectionEnum.LwCSteel:
                    {
                        family = "冷弯薄壁槽钢";
                        break;
                    }
                case SectionEnum.LwYappCSteel:
                    {
                        family = "冷弯薄壁卷边槽钢";
                        break;
                    }
                case SectionEnum.HotRolledHWSteel:
                    {
                        family = "热轧宽翼缘H型钢";
                        break;
                    }
                case SectionEnum.HotRolledHNSteel:
                    {
                        family = "热轧窄翼缘H型钢";
                        break;
                    }
                case SectionEnum.HotRolledJHSteel:
                    {
                        family = "热轧普通焊接H型钢";
                        break;
                    }
                case SectionEnum.HotRolledLJHSteel:
                    {
                        family = "热轧轻型焊接H型钢";
                        break;
                    }
                case SectionEnum.SquareSteelTube:
                    {
                        family = "冷弯薄壁方钢管";
                        break;
                    }
                case SectionEnum.TCutSect:
                    {
                        family = "T型钢";
                        break;
                    }
                case SectionEnum.LwZSteel:
                    {
                        family = "冷弯薄壁卷边Z型钢";
                        break;
                    }
                case SectionEnum.LwXZSteel:
                    {
                        family = "冷弯薄壁斜卷边Z型钢";
                        break;
                    }
                case SectionEnum.LwJCircleSteel:
                    {
                        family = "冷弯焊接薄壁圆钢管";
                        break;
                    }
                case SectionEnum.HotRolledAngleIron:
                    {
                        family = "热轧等边角钢";
                        break;
                    }
                case SectionEnum.HotRolledNAngleIron:
                    {
                        family = "热轧不等边角钢";
                        break;
                    }
                case SectionEnum.LwAngleIron:
                    {
                        family = "冷弯薄壁等边角钢";
                        break;
                    }
                case SectionEnum.LwYappAngleIron:
                    {
                        family = "冷弯卷边等边角钢";
                        break;
                    }
                case SectionEnum.HotRolledAngleIronCombine:
                    {
                        family = "热轧等边角钢组合";
                        break;
                    }
                case SectionEnum.HotRolledAngleIronLCombine:
                    {
                        family = "热轧不等边角钢长边组合";
                        break;
                    }
                case SectionEnum.HotRolledAngleIronSCombine:
                    {
                        family = "热轧不等边角钢短边组合";
                        break;
                    }
                case SectionEnum.HotRolledCrossAngelIronCombine:
                    {
                        family = "热轧等边角钢十字组合";
                        break;
                    }
                case SectionEnum.HotRolledCSteelCombine:
                    {
                        family = "热轧普通槽钢][组合";
                        break;
                    }
                case SectionEnum.HotRolledLCSteelCombine:
                    {
                        family = "热轧轻型槽钢][组合";
                        break;
                    }
                case SectionEnum.HotRolledCSteelCombine2:
                    {
                        family = "热轧普通槽钢[]组合";
                        break;
                    }
                case SectionEnum.HotRolledLCSteelCombine2:
                    {
                        family = "热轧轻型槽钢[]组合";
                        break;
                    }
                case SectionEnum.HRCircleSteel:
                    {
                        family = "热轧无缝钢管";
                        break;
                    }
                case SectionEnum.HJCircleSteel:
                    {
                        family = "焊接钢管";
                        break;
                    }
                case SectionEnum.CircleSteel:
                    {
                        family = "圆钢";
                        break;
                    }
                case SectionEnum.BJMHSteel:
                    {
                        family = "H形变截面梁";
                        break;
                    }
                case SectionEnum.WingCrossSteel:
                    {
                        family = "交叉工形钢梁";
                        break;
                    }
                case SectionEnum.HTG:
                    {
                        // HTG's family name is the same three letters as the enum member.
                        family = "HTG";
                        break;
                    }
            }
            return family;
        }




        /// <summary>
        /// 根据类型获取梁类型
        /// </summary>
        public static FamilySymbol GetBeamType(this Document doc, string strFamilyFile, string strTypeName, Dictionary<string, object> dicParam)
        {
            // Beams are always loaded under OST_StructuralFraming. The category does not depend on
            // the section, unlike the column variant below.
            return doc.GetFamilySymbol(strFamilyFile, BuiltInCategory.OST_StructuralFraming, strTypeName, ToAPI(dicParam));
        }

        /// <summary>
        /// The section sizes, given in millimetres (the grid's values or the catalogue's text), in
        /// the host's internal units, as the family's length parameters take them.
        /// </summary>
        private static Dictionary<string, object> ToAPI(Dictionary<string, object> dicParam)
        {
            // A new dictionary is filled, so dicParam itself is left unchanged and the caller's
            // millimetre values remain available.
            var dic = new Dictionary<string, object>();
            // A null dicParam throws at this foreach. An empty one gives an empty dictionary, so
            // GetFamilySymbol receives no parameter values.
            foreach (var kvp in dicParam)
            {
                dic.Add(kvp.Key, System.Convert.ToDouble(kvp.Value, System.Globalization.CultureInfo.InvariantCulture).ToAPI());
            }
            // The keys come straight from dicParam, where they are already distinct, so Add above
            // never meets a duplicate.
            return dic;
        }

        /// <summary>
        /// Unlike the beam variant, this overload takes the category as an argument. Pair it with
        /// SectionEnum.GetColumnType so that the architectural sections load as OST_Columns. This
        /// overload extends Document, while the method of the same name above extends SectionEnum.
        /// </summary>
        public static FamilySymbol GetColumnType(this Document doc, string strFamilyFile, BuiltInCategory bic, string strTypeName, Dictionary<string, object> dicParam)
        {
            // The parameter dictionary goes through ToAPI first, as in GetBeamType, so its sizes
            // must be given in millimetres. bic is passed on as received.
            return doc.GetFamilySymbol(strFamilyFile, bic, strTypeName, ToAPI(dicParam));
        }
        /// <summary>
        /// 根据类型获取圆形开洞族
        /// </summary>
        public static FamilySymbol GetRoundWallOpenSymbol(this Document doc, double r, double deep)
        {
            // This name also serves as the file name GetOpenSymbol looks for, 圆形洞口.rfa in the 洞口
            // folder.
            string strFamilyName = "圆形洞口";
            // The value r is written to the parameter 洞口直径D as given. Example: r = 300, deep = 200
            // gives the type name "300mm直径 200mm深度". The doubles are formatted with the current
            // culture, so a fractional size may appear with a comma as its decimal separator.
            string strTypeName = r + "mm直径 " + deep + "mm深度";
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("洞口直径D", r);
            param.Add("洞口深度h", deep);
            // Both sizes then go through ToAPI in GetOpenSymbol, so r and deep are expected in
            // millimetres, matching the mm in the type name.
            return doc.GetOpenSymbol(strFamilyName, strTypeName, param);
        }
        /// <summary>
        /// 根据类型获取矩形开洞族
        /// </summary>
        public static FamilySymbol GetRectWallOpenSymbol(this Document doc, double width, double height, double deep)
        {
            // GetOpenSymbol turns this into 矩形洞口.rfa in the 洞口 folder, so the file must carry
            // exactly this name.
            string strFamilyName = "矩形洞口";
            // The type name lists height before width. Example: width 1000, height 800, deep 200
            // gives "800x1000x200". Width is written to 长度L and height to 宽度B. Equal sizes always
            // produce an equal type name.
            string strTypeName = height + "x" + width + "x" + deep;
            // There are three keys and no arch height, unlike the four-size overload below.
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("长度L", width);
            param.Add("宽度B", height);
            param.Add("洞深h", deep);
            // Example: width 1000 becomes 长度L = 1000 and height 800 becomes 宽度B = 800, and ToAPI
            // in GetOpenSymbol then converts both.
            return doc.GetOpenSymbol(strFamilyName, strTypeName, param);
        }
        /// <summary>
        /// 根据类型获取拱形洞族
        /// </summary>
        public static FamilySymbol GetRectWallOpenSymbol(this Document doc, double width, double height, double valutH, double deep)
        {
            // This overload shares its name with the rectangular one and is chosen only by the
            // fourth double, so a call with three sizes gives a rectangular opening. The type name
            // lists height first. Example: width 1000, height 2000, valutH 300, deep 240 gives
            // "2000x1000x300x240".
            string strFamilyName = "拱形洞口";
            // All four sizes go into the name, so openings that differ only in arch height get
            // different types. For example, 2000x1000x300x240 and 2000x1000x400x240 differ only in
            // the third part.
            string strTypeName = height + "x" + width + "x" + valutH + "x" + deep;
            Dictionary<string, object> param = new Dictionary<string, object>();
            // These keys are plain words with no trailing letter, unlike the rectangular opening's
            // 长度L and 宽度B.
            param.Add("宽度", width);
            param.Add("高度", height);
            param.Add("拱高", valutH);
            param.Add("深度", deep);
            // GetOpenSymbol builds the family file 拱形洞口.rfa in the 洞口 folder from this name.
            return doc.GetOpenSymbol(strFamilyName, strTypeName, param);
        }
        /// <summary>
        /// 根据类型获取洞口族
        /// </summary>
        public static FamilySymbol GetOpenSymbol(this Document doc, string strFamilyName, string strTypeName, Dictionary<string, object> param)
        {
            // The family file is <name>.rfa in the 洞口 folder under ZentanorFamily below
            // AppBaseInfo.AppRunPath, so strFamilyName must equal the file name without its
            // extension. The second argument to Path.Combine is relative, so it is appended to the
            // run path rather than replacing it.
            string strFamilyFile = Path.Combine(AppBaseInfo.AppRunPath,@"ZentanorFamily\洞口\" + strFamilyName + ".rfa");
            // Every opening family, whatever its shape, is loaded under the generic model
            // category.
            BuiltInCategory bic = BuiltInCategory.OST_GenericModel;
            // The dictionary passes through ToAPI here, once, for all three shaped overloads
            // above. Callers of GetOpenSymbol therefore pass millimetres, just as for GetBeamType
            // and GetColumnType.
            return doc.GetFamilySymbol(strFamilyFile, bic, strTypeName, ToAPI(param));
        }
    }
}
