/*
 * Shared helpers for door and window schedules in a Revit document. An extensible-storage schema,
 * built on first use, identifies tagged schedule views. AddMark and AddLevelMark build marked
 * parameter names, RemoveMark reads them back, and ConvertOldNameToNewName moves older names to
 * the new form through RemoveOldVersionMark. GetInstancesPassedFilters turns a schedule's own
 * filters into element parameter filters, using the two evaluator helpers to map each filter type,
 * and applies them to the door and window instances. Other helpers convert lengths to millimetres,
 * compare schedule filters, find the default phase filter and gather shared parameters of door and
 * window types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.WindowDoor.Service;
using System.Text.RegularExpressions;

namespace ZENTANOR.WindowDoor.Statistic.MCS
{
    /// <summary>
    /// Every member is static, so the schema, the helpers and the G_ lists are shared by all
    /// callers in the process.
    /// </summary>
    public static class WDSCommonData
    {
        #region 常数数据

        /// <summary>
        /// Tolerance handed to FilterDoubleRule in GetInstancesPassedFilters, so a double filter
        /// value matches parameter values within 1e-9 of it.
        /// </summary>
        public const double DOUBLE_EPS = 0.000000001;

        #endregion

        #region ExtensibleStorage数据

        /// <summary>
        /// EsSchema looks the schema up by this GUID first, so it is built at most once per
        /// session, and entities written earlier are read through the same schema.
        /// </summary>
        public static Guid GuidEsSchema = new System.Guid("{55E8E289-F089-400C-B93B-B8299A74E6B9}");
        /// <summary>
        /// Names of the four fields that EsSchema adds. They must stay equal to the names used when
        /// an entity was stored, or its fields cannot be read by name.
        /// </summary>
        public const String ConstSchemaString = "WDSchema";
        public const String ConstScheduleStatus = "ScheduleStatus";
        public const String ConstScheduleOutdated = "ScheduleIsOutdated";
        public const String ConstUniqueParameterMark = "UniqueParameterMark";
        /// <summary>
        /// Stored under ConstSchemaString. It starts and ends with "#ZENTANOR#" like the level
        /// marker below, so it must not be mistaken for one.
        /// </summary>
        public const String ConstSchemaParameter = "#ZENTANOR#WindowDoorSchema#ZENTANOR#";

        /// <summary>
        /// ExtensibleStorage用于标示之用的Schema。
        /// </summary>
        public static Schema EsSchema
        {
            // Schema.Lookup finds the schema if it is already registered. Only otherwise is it
            // built, with a string field, two bool fields and a second string field, and
            // SchemaBuilder.Finish registers it so the next call takes the Lookup path. Reading
            // this property can therefore create the schema as a side effect.
            get
            {
                Schema s = Schema.Lookup(GuidEsSchema);
                if (s != null)
                {
                    return s;
                }
                else
                {
                    SchemaBuilder sb = new SchemaBuilder(GuidEsSchema);
                    sb.SetSchemaName("ZENTANOR");
                    sb.AddSimpleField(ConstSchemaString, typeof(string));
                    sb.AddSimpleField(ConstScheduleStatus, typeof(bool));
                    sb.AddSimpleField(ConstScheduleOutdated, typeof(bool));
                    sb.AddSimpleField(ConstUniqueParameterMark, typeof(string));

                    s = sb.Finish();
                    return s;
                }
            }
        }

        /// <summary>
        /// A view counts as tagged when it carries an entity of EsSchema; the entity's field values
        /// are not checked. A null view gives false, and a non-null one may register the schema
        /// through EsSchema first.
        /// </summary>
        public static bool IsZentanorScheduleView(ViewSchedule schedule)
        {
            if (schedule != null)
            {
                Entity entity = schedule.GetEntity(WDSCommonData.EsSchema);
                if (entity != null && entity.Schema != null)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Two paths give millimetres. With millimetre display units the display string is
        /// lowercased and trailing 'm' letters are cut, so "900 mm" becomes "900 " and parses as
        /// 900. Any other unit reads the internal feet value and multiplies by 304.8, so 3 ft gives
        /// 914.4. A null parameter throws ArgumentNullException.
        /// </summary>
        public static double ParameterToMMValue(Parameter param)
        {
            if (param == null)
            {
                throw new System.ArgumentNullException("param");
            }

            double length;
            if (param.DisplayUnitType == DisplayUnitType.DUT_MILLIMETERS)
            {
                string strValue = param.AsValueString().ToLower().TrimEnd(new char[] { 'm' });
                length = double.Parse(strValue);
            }
            else
            {
                length = param.AsDouble();
                length = length * 0.3048 * 1000;
            }

            return length;
        }

        /// <summary>
        /// The eight listed names drop the mark and always get the short form. For example
        /// ("Width", "123") gives "･WindowDoorSchedule_123_Width", and ("Type Mark", "123") gives
        /// "･WindowDoor_Type Mark". A null or empty mark also gives the short form,
        /// "･WindowDoor_Width". str must not be null, since CompareTo is called on it.
        /// </summary>
        public static string AddMark(String str, String parameterMark)
        {
            //处理因为参数标志不同，而对参数名的影响
            if (str.CompareTo("Rough Size(WxH)") == 0
                || str.CompareTo("Type Mark") == 0
                || str.CompareTo("Category") == 0
                || str.CompareTo("Description") == 0
                || str.CompareTo("Standard") == 0
                || str.CompareTo("Standard Code") == 0
                || str.CompareTo("Sheet Number") == 0
                || str.CompareTo("Detail Number") == 0
                )
            {
                parameterMark = string.Empty;
            }

            if (!string.IsNullOrEmpty(parameterMark))
            {
                return "･" + "WindowDoorSchedule" + "_" + parameterMark + "_" + str;
            }
            else
            {
                return "･" + "WindowDoor" + "_" + str;

            }
        }

        /// <summary>
        /// Delimiters for the level-id names parsed by GetLevelIdFromParameterName. The level
        /// marker is the general marker with "LEVEL#ZENTANOR#" appended, 25 characters in all.
        /// </summary>
        private const string ConstZENTANORMark = "#ZENTANOR#";
        private const string ConstZENTANORLevelMark = "#ZENTANOR#LEVEL#ZENTANOR#";
        /// <summary>
        /// e.g. ("1F", "123") gives "･WindowDoorSchedule_123_Level_1F". This format differs from
        /// the "#ZENTANOR#LEVEL#" form read by GetLevelIdFromParameterName.
        /// </summary>
        public static String AddLevelMark(String str, String parameterMark)
        {
            return "･" + "WindowDoorSchedule" + "_" + parameterMark + "_Level_" + str;
        }

        /// <summary>
        /// Reads the id out of "#ZENTANOR#LEVEL#ZENTANOR#&lt;id&gt;#ZENTANOR#". It returns -1 when
        /// the delimiters are missing, the id is not an int, or the id is below 1.
        /// </summary>
        public static int GetLevelIdFromParameterName(String strName)
        {
            // strName must not be null, since StartsWith is called on it directly.
            if (!strName.StartsWith(ConstZENTANORLevelMark) || !strName.EndsWith(ConstZENTANORMark))
            {
                return -1;
            }

            int startLevelIdIndex = ConstZENTANORLevelMark.Length;
            // A name made of the prefix alone also ends with "#ZENTANOR#", which makes this length
            // negative, so Substring throws.
            int levelIdLength = strName.Length - startLevelIdIndex - ConstZENTANORMark.Length;

            // Worked example: "#ZENTANOR#LEVEL#ZENTANOR#312#ZENTANOR#" is 38 characters, so the
            // length is 38 - 25 - 10 = 3 and the substring from index 25 is "312".
            string strLevelId = strName.Substring(startLevelIdIndex, levelIdLength);
            int levelId = -1;

            // int.TryParse accepts a sign, so "-5" parses and is then turned away by the check
            // below, as is "0".
            if (!int.TryParse(strLevelId, out levelId))
            {
                return -1;
            }

            if (levelId < 1)
            {
                return -1;
            }

            return levelId;
        }

        // 把TSZ附加在其他字段名后面的标志去除。
        public static String RemoveMark(String str)
        {
            // The pattern is not anchored, so the marker may sit anywhere in str, and the content
            // runs from after the marker to the end or to the first '<'.
            // "･WindowDoorSchedule_123_Width" gives "Width" and "･WindowDoor_Type Mark" gives
            // "Type Mark". A level name from AddLevelMark keeps its prefix and gives "Level_1F". A
            // string with no marker, or with nothing after it, returns the empty string.
            String strRet = String.Empty;
            //case 1, match ･WindowDoor_{namestr}
            //案例1， （坑外加水泥搅拌桩 宽900mm）･WindowDoor_

            //case 2, match ･WindowDoorSchedule_{id}_{namestr}
            //案例， （坑外加水泥搅拌桩 宽900mm）･WindowDoorSchedule_-1607822600_

            ///WindowDoorSchedule_-1607822600_宽(mm)
            string pattern = @"･WindowDoor(Schedule_-?\d+)?_(?<content>[^<]+)";

            //首先进行match
            Regex oRegex = new Regex(pattern);
            Match match = oRegex.Match(str);
            if (match.Success)
            {
                //如果match成功，则截取相应字符
                return (match.Groups["content"]).Value;
            }

            return strRet;
        }

        //处理老版本的参数名称 
        public static String RemoveOldVersionMark(String str)
        {
            // The numeric part is optional, and the greedy content backs up to the last '}' before
            // any '<'. So "{System Parameter_ZENTANOR_10025828_Insert Point}-WindowDoor" gives
            // "Insert Point", and an old level name "{System Parameter_ZENTANOR_Level_1F}" gives
            // "Level_1F". No match returns the empty string.
            String strRet = String.Empty;
            //案例（坑外加水泥搅拌桩 宽900mm）{System Parameter_ZENTANOR_10025828_Insert Point}-WindowDoor

            string pattern = @"{System Parameter_ZENTANOR(_\d+)?_(?<content>[^<]+)}";

            //首先进行match
            Regex oRegex = new Regex(pattern);
            Match match = oRegex.Match(str);
            if (match.Success)
            {
                //如果match成功，则截取相应字符
                return (match.Groups["content"]).Value;
            }

            return strRet;
        }

        #region 门窗实例统计
        public static IList<FamilyInstance> GetAllDoorWindowsInstances(Document doc)
        {
            // Collects every door and window family instance in the whole document, with no view
            // or schedule filter; the collector keeps only FamilyInstance elements in either
            // category.
            IList<FamilyInstance> instances = new List<FamilyInstance>();

            FilteredElementCollector collector = new FilteredElementCollector(doc);

            List<BuiltInCategory> categories = new List<BuiltInCategory>() { BuiltInCategory.OST_Doors, BuiltInCategory.OST_Windows };
            ElementMulticategoryFilter cateFilterDoorWindow = new ElementMulticategoryFilter(categories);
            collector.OfClass(typeof(FamilyInstance));
            collector.WherePasses(cateFilterDoorWindow);

            IList<Element> lstEleDoorWindow = collector.ToElements();
            foreach (Element ele in lstEleDoorWindow)
            {
                FamilyInstance instance = ele as FamilyInstance;
                if (instance != null)
                {
                    instances.Add(instance);
                }
            }

            return instances;
        }

        public static IList<ElementId> GetInstancesPassedFilters(Document doc, ElementId scheduleId)
        {
            // Starts from all door and window instances and adds one element parameter filter per
            // schedule filter, so the ids returned are those the schedule's own filters keep, as
            // far as they translate. scheduleId must name a ViewSchedule, since its Definition is
            // read without a null check.
            FilteredElementCollector collector = new FilteredElementCollector(doc);

            //获取门窗实例
            List<BuiltInCategory> categories = new List<BuiltInCategory>() { BuiltInCategory.OST_Doors, BuiltInCategory.OST_Windows };
            ElementMulticategoryFilter cateFilterDoorWindow = new ElementMulticategoryFilter(categories);
            collector.OfClass(typeof(FamilyInstance));
            collector = collector.WherePasses(cateFilterDoorWindow);

            //获取明细表的过滤器
            ViewSchedule view = doc.GetElement(scheduleId) as ViewSchedule;
            ScheduleDefinition definition = view.Definition;
            IList<ScheduleFilter> filters = definition.GetFilters();

            foreach (ScheduleFilter filter in filters)
            {
                // A filter adds no rule, and the loop goes on, when its field is invalid, missing,
                // not backed by a parameter, or carries a "･WindowDoor" or "･WindowDoorSchedule"
                // mark.
                ScheduleFieldId fieldId = filter.FieldId;
                if (!definition.IsValidFieldId(fieldId))
                {
                    continue;
                }

                ScheduleField field = definition.GetField(fieldId);
                if (field == null)
                {
                    continue;
                }

                ElementId paramId = field.ParameterId;
                string name = field.GetName();
                if (ElementId.InvalidElementId == paramId)
                {
                    continue;
                }

                // The pattern is not anchored, so a mark anywhere in the field name excludes the
                // filter.
                string pattern = @"･WindowDoor(Schedule)?_";

                //首先进行match,带标志的字段需要排除
                Regex oRegex = new Regex(pattern);
                Match match = oRegex.Match(name);
                if (match.Success)
                {
                    continue;
                }

                ParameterValueProvider provider = new ParameterValueProvider(paramId);
                // The evaluator helpers only ever set isInverted to true, for the Not kinds. It
                // starts false for each filter, and ElementParameterFilter then negates the rule,
                // so NotEqual 5 becomes an inverted Equals 5.
                bool isInverted = false;
                FilterRule rule = null;
                if (filter.IsDoubleValue)
                {
                    FilterNumericRuleEvaluator eval = GetNumericEvaluator(filter, ref isInverted);
                    if (eval == null)
                    {
                        // A filter type with no evaluator for its value kind ends the loop, so
                        // filters after it in the list add no rule.
                        break;
                    }

                    rule = new FilterDoubleRule(provider, eval, filter.GetDoubleValue(), DOUBLE_EPS);
                }
                else if (filter.IsIntegerValue)
                {
                    FilterNumericRuleEvaluator eval = GetNumericEvaluator(filter, ref isInverted);
                    if (eval == null)
                    {
                        break;
                    }

                    rule = new FilterIntegerRule(provider, eval, filter.GetIntegerValue());
                }
                else if (filter.IsElementIdValue)
                {
                    FilterNumericRuleEvaluator eval = GetNumericEvaluator(filter, ref isInverted);
                    if (eval == null)
                    {
                        break;
                    }

                    rule = new FilterElementIdRule(provider, eval, filter.GetElementIdValue());
                }
                else if (filter.IsStringValue)
                {
                    FilterStringRuleEvaluator eval = GetStringEvaluator(filter, ref isInverted);
                    if (eval == null)
                    {
                        break;
                    }

                    // The last argument makes the string comparison case-sensitive.
                    rule = new FilterStringRule(provider, eval, filter.GetStringValue(), true);
                }
                else if (filter.IsNullValue)
                {
                }

                // Null-value filters and any other value kind leave rule null and add nothing.
                if (rule != null)
                {
                    ElementParameterFilter epf = new ElementParameterFilter(rule, isInverted);
                    // Each WherePasses adds a further condition, so every rule must hold for an
                    // instance to be kept.
                    collector = collector.WherePasses(epf);
                }
            }

            List<ElementId> lstCurrentEleIds = new List<ElementId>();
            IList<Element> ieList = collector.ToElements();
            foreach (Element item in ieList)
            {
                FamilyInstance instance = item as FamilyInstance;
                if (instance == null)
                {
                    continue;
                }

                lstCurrentEleIds.Add(instance.Id);
            }

            return lstCurrentEleIds;
        }

        /// <summary>
        /// Mutable static state shared by every caller; no method in this class reads or writes
        /// these collections or the flag.
        /// </summary>
        public static Dictionary<KeyValuePair<int, int>, List<int>> G_IdsOfLevelType = new Dictionary<KeyValuePair<int, int>, List<int>>();
        public static List<int> G_Types = new List<int>();
        public static List<int> G_LevelIds = new List<int>();
        public static List<string> G_ScheduleNames = new List<string>(); //用于明细表的名称查重
        public static bool G_IsInProcessing = false;

        private static FilterStringRuleEvaluator GetStringEvaluator(ScheduleFilter filter, ref bool isInverted)
        {
            // Not kinds reuse the matching positive evaluator and set isInverted, so NotContains
            // "x" becomes an inverted Contains "x". Any type without a case returns null, which
            // GetInstancesPassedFilters treats as the end of translation.
            FilterStringRuleEvaluator eval = null;

            switch (filter.FilterType)
            {
                case ScheduleFilterType.Equal:
                    eval = new FilterStringEquals();
                    break;
                case ScheduleFilterType.GreaterThan:
                    eval = new FilterStringGreater();
                    break;
                case ScheduleFilterType.GreaterThanOrEqual:
                    eval = new FilterStringGreaterOrEqual();
                    break;
                case ScheduleFilterType.LessThan:
                    eval = new FilterStringLess();
                    break;
                case ScheduleFilterType.LessThanOrEqual:
                    eval = new FilterStringLessOrEqual();
                    break;
                case ScheduleFilterType.NotEqual:
                    isInverted = true;
                    eval = new FilterStringEquals();
                    break;
                case ScheduleFilterType.NotContains:
                    isInverted = true;
                    eval = new FilterStringContains();
                    break;
                case ScheduleFilterType.NotBeginsWith:
                    isInverted = true;
                    eval = new FilterStringBeginsWith();
                    break;
                case ScheduleFilterType.NotEndsWith:
                    isInverted = true;
                    eval = new FilterStringEndsWith();
                    break;
                case ScheduleFilterType.Contains:
                    eval = new FilterStringContains();
                    break;
                case ScheduleFilterType.BeginsWith:
                    eval = new FilterStringBeginsWith();
                    break;
                case ScheduleFilterType.EndsWith:
                    eval = new FilterStringEndsWith();
                    break;
                default:
                    break;
            }

            return eval;
        }

        private static FilterNumericRuleEvaluator GetNumericEvaluator(ScheduleFilter filter, ref bool isInverted)
        {
            // Used for double, integer and element id filters. Only the six comparison types get
            // an evaluator, with NotEqual as an inverted Equals; the text-matching types and any
            // other type return null.
            FilterNumericRuleEvaluator eval = null;

            switch (filter.FilterType)
            {
                case ScheduleFilterType.Equal:
                    eval = new FilterNumericEquals();
                    break;
                case ScheduleFilterType.GreaterThan:
                    eval = new FilterNumericGreater();
                    break;
                case ScheduleFilterType.GreaterThanOrEqual:
                    eval = new FilterNumericGreaterOrEqual();
                    break;
                case ScheduleFilterType.LessThan:
                    eval = new FilterNumericLess();
                    break;
                case ScheduleFilterType.LessThanOrEqual:
                    eval = new FilterNumericLessOrEqual();
                    break;
                case ScheduleFilterType.NotEqual:
                    eval = new FilterNumericEquals();
                    isInverted = true;
                    break;
                case ScheduleFilterType.Contains:
                case ScheduleFilterType.BeginsWith:
                case ScheduleFilterType.EndsWith:
                case ScheduleFilterType.NotContains:
                case ScheduleFilterType.NotBeginsWith:
                case ScheduleFilterType.NotEndsWith:
                default:
                    break;
            }

            return eval;
        }

        /// <summary>
        /// Old level names "{System Parameter_ZENTANOR_Level_X}" become level-marked names. Any
        /// other name passes through the old-marker strip. If that strip fails, an empty name is
        /// marked, e.g. "･WindowDoor_".
        /// </summary>
        public static String ConvertOldNameToNewName(String oldParaName, String parameterMark)
        {
            // The level pattern is tried first, because RemoveOldVersionMark would also match an
            // old level name and return "Level_1F" instead of "1F". With mark "123", "{System
            // Parameter_ZENTANOR_Level_1F}" gives "･WindowDoorSchedule_123_Level_1F", and "{System
            // Parameter_ZENTANOR_10025828_Width}" gives "･WindowDoorSchedule_123_Width".
            string pattern = @"{System Parameter_ZENTANOR_Level_(?<content>[^<]+)}";

            //首先进行match
            Regex oRegex = new Regex(pattern);
            Match match = oRegex.Match(oldParaName);
            if (match.Success)
            {
                //如果match成功，则截取相应字符
                string name = (match.Groups["content"]).Value;
                return AddLevelMark(name, parameterMark);
            }

            string value = RemoveOldVersionMark(oldParaName);
            return AddMark(value, parameterMark);
        }

        public static ElementId GetShowAllPhaseFilter(Document document)
        {
            // Returns the id of the first phase filter flagged IsDefault, in collector order. A
            // null document, or a document with no default phase filter, gives InvalidElementId.
            if (document == null)
            {
                return ElementId.InvalidElementId;
            }

            FilteredElementCollector collector = new FilteredElementCollector(document);
            IList<Element> list = collector.OfClass(typeof(PhaseFilter)).ToElements();

            foreach (PhaseFilter filter in list)
            {
                if (filter.IsDefault)
                {
                    return filter.Id;
                }
            }

            return ElementId.InvalidElementId;
        }

        /// <summary>
        /// 比较明细表的两个过滤器是否相同。
        /// </summary>
        /// <param name="left">
        /// A <see cref="ScheduleFilter"/>
        /// </param>
        /// <param name="right">
        /// A <see cref="ScheduleFilter"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool ScheduleFiltersEqual(ScheduleFilter left, ScheduleFilter right)
        {
            // Two nulls are the same reference, so they compare equal here before the null check
            // below.
            if (object.ReferenceEquals(right, left))
            {
                return true;
            }

            if (right == null || left == null)
            {
                return false;
            }

            if (left.FieldId != right.FieldId)
            {
                return false;
            }

            if (left.FilterType != right.FilterType)
            {
                return false;
            }

            // Values are compared by the first kind both filters share. Doubles are compared
            // exactly, without DOUBLE_EPS, and filters whose kinds differ fall through to false.
            if (left.IsIntegerValue && right.IsIntegerValue)
            {
                return left.GetIntegerValue() == right.GetIntegerValue();
            }

            if (left.IsDoubleValue && right.IsDoubleValue)
            {
                return left.GetDoubleValue() == right.GetDoubleValue();
            }

            if (left.IsElementIdValue && right.IsElementIdValue)
            {
                return left.GetElementIdValue() == right.GetElementIdValue();
            }

            if (left.IsStringValue && right.IsStringValue)
            {
                return left.GetStringValue() == right.GetStringValue();
            }

            if (left.IsNullValue && right.IsNullValue)
            {
                return true;
            }

            return false;
        }

        #endregion

        public static List<Parameter> GetWDSharedParameters(Document doc)
        {
            // Only FamilySymbol elements, the door and window types, are read, so parameters of
            // placed instances are not gathered.
            List<Parameter> pos = new List<Parameter>();
            ElementCategoryFilter categoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_Windows);
            ElementCategoryFilter categoryFilter2 = new ElementCategoryFilter(BuiltInCategory.OST_Doors);
            FilteredElementCollector collector2 = new FilteredElementCollector(doc);
            LogicalOrFilter filter2 = new LogicalOrFilter(categoryFilter, categoryFilter2);
            ElementClassFilter classFilter = new ElementClassFilter(typeof(FamilySymbol));
            LogicalAndFilter filter = new LogicalAndFilter(filter2, classFilter);
            // Reads the shared parameters from every door or window type, each parameter once.
            foreach (Element familyDoor in collector2.WherePasses(filter))
            {
                foreach (Parameter p in familyDoor.Parameters)
                {
                    // Duplicates are found by GUID, so the Parameter kept is the one from the
                    // first type that carries it, and its value is that type's value.
                    if (p.IsShared && !pos.Any(x => x.GUID == p.GUID))
                    {
                        pos.Add(p);
                    }
                }
            }
            return pos;
        }
    }
}
