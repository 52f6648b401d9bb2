/*
 * Holds the schedule's column keys, parameter names, and the literals used for headers, level
 * names and serialization tags. GetString turns each of the twelve Columns keys into the same
 * literal held by its like-named field. IsTextParameter tells which Parameters entries are text.
 * StartTag and EndTag are the markers that WDSField.AddStartTag and AddEndTag wrap around tag
 * names.
 */
using System;

namespace ZENTANOR.WindowDoor.Statistic.MCS
{
	public static class MCScheduleRes
	{
        /// <summary>
        /// Both arrays have twelve entries, and every Columns entry is a key that GetString
        /// translates.
        /// </summary>
        public readonly static string[] Columns = new string[] { "Index", "Number", "Family", "OpeningSize", "Count", "TotalCount", "Class", "Remark", "StandardGCModel", "GCStandardGCSn", "GCName", "PageNum" };
        public readonly static string[] Parameters = new string[] { "Number", "Type Mark", "Family", "Rough Size(WxH)", "Count", "Total", "Category", "Description", "Standard", "Standard Code", "Sheet Number", "Detail Number" };

        public readonly static string NewStandardLevelName = "标准层";
        public readonly static string Class = "类别";
        public readonly static string Close = "关闭";
        public readonly static string Count = "门窗数量";
        /// <summary>
        /// StartTag goes directly before a tag name, as in "&lt;Name", and EndTag directly after
        /// one, as in "Name/&gt;".
        /// </summary>
        public readonly static string EndTag = "/>";
        public readonly static string GCName = "标准图集名称";
        public readonly static string GCStandardGCSn = "选用编号";
        public readonly static string Index = "序号";
        public readonly static string Name = "名称";
        /// <summary>
        /// Holds the same literal as Name.
        /// </summary>
        public readonly static string Family = "名称";
        public readonly static string NewCompoundLevelName = "复合层";
        public readonly static string NewMergedLevelName = "新建合并层";
        public readonly static string NotRegularOpeningRefToDiagram = "异型门窗尺寸参见门窗详图";
        public readonly static string Number = "门窗编号";
        public readonly static string OldNumber = "门窗标号";
        public readonly static string OldOpeningSize = "洞口尺寸(宽×高)";
        /// <summary>
        /// Differs from OldOpeningSize only in the multiplication sign, which is an ASCII x here.
        /// </summary>
        public readonly static string OpeningSize = "洞口尺寸(宽x高)";
        public readonly static string PageNum = "页次";
        public readonly static string Phase = "阶段";
        public readonly static string Remark = "备注";
        public readonly static string ScheduleCreation = "创建门窗表";
        public readonly static string ScheduleHeaderDesign = "表头设计";
        public readonly static string SplitString = "#ZENTANOR#";
        public readonly static string StandardGCModel = "标准图集代号";
        public readonly static string StartTag = "<";
        public readonly static string TotalCount = "总数";
        public readonly static string Undefine = "未定义";
        public readonly static string WDSName = "门窗表";

        /// <summary>
        /// Matches ten of the twelve Parameters entries, leaving out Count and Total. CompareTo is
        /// culture-sensitive and case-sensitive, and a null name throws.
        /// </summary>
        public static bool IsTextParameter(string strParamName)
        {
            if (strParamName.CompareTo("Rough Size(WxH)") == 0
              || strParamName.CompareTo("Type Mark") == 0
              || strParamName.CompareTo("Family") == 0
              || strParamName.CompareTo("Number") == 0
              || strParamName.CompareTo("Category") == 0
              || strParamName.CompareTo("Description") == 0
              || strParamName.CompareTo("Standard") == 0
              || strParamName.CompareTo("Standard Code") == 0
              || strParamName.CompareTo("Sheet Number") == 0
              || strParamName.CompareTo("Detail Number") == 0)
            {
                return true;
            }

            return false;
        }

        public static string GetString(string strName)
        {
            // Unknown keys come back unchanged, so "Phase" returns "Phase" rather than the Phase
            // field's value. A null key reaches default and returns null.
            switch (strName)
            {
                case "Index":
                    return "序号";
                case "Number":
                    return "门窗编号";
                case "Family":
                    return "名称";
                case "OpeningSize":
                    return "洞口尺寸(宽x高)";
                case "Count":
                    return "门窗数量";
                case "TotalCount":
                    return "总数";
                case "Class":
                    return "类别";
                case "Remark":
                    return "备注";
                case "StandardGCModel":
                    return "标准图集代号";
                case "GCStandardGCSn":
                    return "选用编号";
                case "GCName":
                    return "标准图集名称";
                case "PageNum":
                    return "页次";
                default:
                    return strName;
            }
        }
    }
}
