/*
 * Builds a window and door schedule view in a Revit document and fills the type parameters it
 * displays. Create groups every door and window instance by its level and type, gathers level
 * data, and then works inside one transaction. In that transaction it picks an unused parameter
 * mark, binds marked shared parameters to the door and window categories, and creates and
 * configures the schedule view. It then writes family, size, number, per-level count and total
 * values onto each type. The static helper list of schedule ids and the WDSCommonData global lists
 * are cleared and refilled on each run, so later steps read what earlier steps stored there.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.WindowDoor.Statistic.MCS
{
    /// <summary>
    /// Creates the schedule in order: shared parameters first, then the view whose fields point at
    /// them, then the parameter values. CreateSchedule and UpdateWindowDoorParameters rely on the
    /// parameter ids that CreateSharedParameters stores in the schema fields.
    /// </summary>
    public class McScheduleCreation
    {
        #region Method
        /// <summary>
        /// Get shared parameter file name.
        /// </summary>
        /// <returns> share parameter file name</returns>
        public static string GetSharedParamFileName()
        {
            // The shared parameter file sits in a fixed subfolder of the current user's local
            // application data folder, so each Windows user gets their own file, and it is the
            // same path on every call.
            string userFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string fileName = System.IO.Path.Combine(userFile, "ZENTANOR\\ZentanorWDSSharedParameters.txt");

            return fileName;
        }
        #endregion
        #region Method
        #region Method Public
        /// <summary>
        /// Create the schedule, fill data, format.
        /// </summary>
        public void Create(Document doc)
        {
            // The global name list is rebuilt from scratch, so it holds the names of every
            // schedule view in the document at the moment Create starts, including schedules this
            // code did not create.
            WDSCommonData.G_ScheduleNames.Clear();
            {//Gets name list of all view schedule default.
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.OfClass(typeof(ViewSchedule));
                IList<Element> scheduleElements = collector.ToElements();
                foreach (Element e in scheduleElements)
                {
                    ViewSchedule schedule = e as ViewSchedule;
                    if (schedule != null)
                    {
                        WDSCommonData.G_ScheduleNames.Add(schedule.Name);
                    }
                }
            }

            //Generate grouping relationship of all window/door element.
            //Dictionary<IdKeyGroup, Id of familyInstance>
            WDSCommonData.G_IdsOfLevelType.Clear();
            WDSCommonData.G_Types.Clear();

            // Local aliases point at the same global collections, so the adds below fill
            // WDSCommonData directly, and other code reading G_IdsOfLevelType or G_Types sees this
            // grouping.
            Dictionary<KeyValuePair<int, int>, List<int>> g_IdsOfLevelType = WDSCommonData.G_IdsOfLevelType;
            List<int> g_Types = WDSCommonData.G_Types;
            {
                IList<FamilyInstance> familyInstances = WDSCommonData.GetAllDoorWindowsInstances(doc);
                foreach (FamilyInstance instance in familyInstances)
                {
                    // Instances without a valid level, type or category are skipped entirely, so
                    // they appear in no group and are never counted.
                    if (instance.LevelIdEx() != null && instance.LevelIdEx() != ElementId.InvalidElementId && instance.Symbol != null && instance.Category != null)
                    {
                        int level = instance.LevelIdEx().IntegerValue;
                        int type = instance.Symbol.Id.IntegerValue;
                        // The key is (level id, type id). For example, two doors of type 501 on
                        // level 311 and one on level 312 give the keys (311,501) and (312,501),
                        // holding two and one instance ids, and G_Types gets 501 once.
                        KeyValuePair<int, int> idKeyGroup = new KeyValuePair<int, int>(level, type);

                        if (!g_Types.Contains(type))
                        {
                            g_Types.Add(type);
                        }

                        if (!g_IdsOfLevelType.Keys.Contains(idKeyGroup))
                        {
                            g_IdsOfLevelType.Add(idKeyGroup, new List<int>());
                        }

                        int nId = instance.Id.IntegerValue;
                        g_IdsOfLevelType[idKeyGroup].Add(nId);
                    }
                }
            }

            List<LevelField> levelIds = new List<LevelField>();//list of ComboboxData

            WDSCommonData.G_LevelIds.Clear();
            {
                IList<Level> levels = doc.GetElements<Level>();
                foreach (Level level in levels)
                {
                    // The formatted elevation from the level's built-in parameter is preferred.
                    // The raw elevation, converted and printed with three decimals, is only the
                    // fallback when that parameter is missing.
                    Parameter para = level.get_Parameter(BuiltInParameter.LEVEL_ELEV);
                    string levelValue = string.Empty;
                    if (para != null)
                    {
                        levelValue = para.AsValueString();
                    }
                    else
                    {
                        levelValue = level.Elevation.ConvertFromAPI().ToString("0.000");
                    }
                    int nId = level.Id.IntegerValue;
                    // Each document level becomes one LevelField carrying its name, id, formatted
                    // elevation and raw elevation. G_LevelIds collects the same ids in the same
                    // order.
                    LevelField comboxData = new LevelField(level.Name, -1, nId, levelValue, level.Elevation);
                    levelIds.Add(comboxData);
                    WDSCommonData.G_LevelIds.Add(nId);
                }
            }

            string[] columnNames = MCScheduleRes.Columns;
            List<WDSField> fieldNames = new List<WDSField>();
            
            //naming convention
            foreach (string columnName in columnNames)
            {
                // Field names come from the resource strings of the columns, in column order.
                // CreateSharedParameters later finds these fields by the same translated names to
                // attach parameter ids.
                fieldNames.Add(new WDSField(MCScheduleRes.GetString(columnName)));
            }

            MCSchema schema = new MCSchema(fieldNames, levelIds);

            using (Transaction transaction = new Transaction(doc, "ScheduleCreation"))
            {
                // All model changes happen only if the transaction actually starts. Otherwise the
                // method does nothing further and the using block disposes the transaction.
                if (transaction.Start() == TransactionStatus.Started)
                {
                    // The mark is stored on the schema before the parameters are created, because
                    // every marked parameter name below is built from schema.SharedParameterMark
                    // or from strParaMark, and the two must agree.
                    string strParaMark = GenerateUniqueSharedParameterMark(doc);
                    schema.SharedParameterMark = strParaMark;

                    //Create Shared Parameters
                    bool bParamCreate = CreateSharedParameters(doc, strParaMark, schema, columnNames);

                    // Ordered after the shared-parameter step, so any level parameters bound there
                    // are already present in the document.
                    schema.UpdateSchemaLevelFieldsWithSharedParameters(doc);

                    IList<Level> elements = doc.GetElements<Level>();

                    foreach (KeyValuePair<int, int> groupKey in g_IdsOfLevelType.Keys)
                    {
                        ElementId type = new ElementId(groupKey.Value);
                        ElementType elementType = doc.GetElement(type) as ElementType;
                        if (elementType != null)
                        {
                            foreach (Level level in elements)
                            {
                                // The level parameter name is the level name, an underscore and
                                // the level id, for example "Level 1_311", and then passed through
                                // AddLevelMark with the schedule's mark.
                                string paraName = level.Name + "_" + level.Id.IntegerValue;

                                string sValue = WDSCommonData.AddLevelMark(paraName, schema.SharedParameterMark);
                                Parameter para = elementType.get_Parameter(sValue);
                                if (para != null)
                                {
                                    // Only strictly negative integer values are rewritten to zero.
                                    // Zero and positive values are left untouched.
                                    if (para.AsInteger() != 0 && para.AsInteger() < 1)
                                    {
                                        para.Set(0);
                                    }
                                }
                            }
                        }
                    }

                    // The document is regenerated before the schedule is created, so new bindings
                    // and value changes are visible when the view is built. Status is reset to
                    // false so CreateSchedule applies the sort fields.
                    doc.Regenerate();
                    schema.Status = false;
                    ViewSchedule schedule = CreateSchedule(doc, schema, strParaMark);

                    //Fill up parameters.
                    bool bFill = UpdateWindowDoorParameters(doc, schema, g_IdsOfLevelType, strParaMark);

                    // The new schedule becomes the active view only after a successful commit. If
                    // the commit fails but the transaction is still open, it is rolled back, so no
                    // partial schedule or parameters remain.
                    if (transaction.Commit() == TransactionStatus.Committed)
                    {
                        UIDocument UiDoc = new UIDocument(doc);
                        UiDoc.ActiveView = schedule;
                    }
                    else
                    {
                        if (transaction.GetStatus() == TransactionStatus.Started)
                        {
                            transaction.RollBack();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generate the UniqueParameterMark for Shared Parameters.
        /// </summary>
        public static string GenerateUniqueSharedParameterMark(Document doc)
        {
            // Finds the smallest positive integer not yet used as a mark by any schedule this tool
            // recognises. For example, with stored marks 1, 2 and 4, index 1 and 2 are taken and
            // "3" is returned. With no such schedules the result is "1".
            List<int> schMarkUsed = new List<int>();
            // The static id list is shared across calls and cleared here, so it holds only the
            // schedules found by this call.
            G_WdScheduleIds.Clear();
            foreach (ViewSchedule vs in new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>())
            {
                if (WDSCommonData.IsZentanorScheduleView(vs))
                {
                    G_WdScheduleIds.Add(vs.Id);
                }
            }
            foreach (ElementId id in G_WdScheduleIds)
            {
                Element element = doc.GetElement(id);
                Entity entity = element.GetEntity(WDSCommonData.EsSchema);
                // Marks are read back from the "UniqueParameterMark" entry that CreateSchedule
                // writes into each schedule's storage entity. An empty mark is ignored, and a
                // stored mark that is not a decimal integer makes Convert.ToInt32 throw.
                string schMark = entity.Get<string>("UniqueParameterMark");
                if (!string.IsNullOrEmpty(schMark))
                {
                    schMarkUsed.Add(Convert.ToInt32(schMark));
                }
            }

            int index = 1;
            // The loop ends because the used list is finite, so some index beyond its values is
            // always free.
            while (true)
            {
                if (!schMarkUsed.Contains(index))
                {
                    return index.ToString();
                }
                index++;
            }
        }

        #endregion
        #region Method Private
        #region Method Create_Statics
        /// <summary>
        /// Creates the view and its title row, builds the field list from the schema's selected
        /// main columns, and applies fields, filters, sorting and a grouped "Count" header. It then
        /// stores the serialised schema and the mark in the view's extensible storage entity and
        /// sets the view's phase filter.
        /// </summary>
        private ViewSchedule CreateSchedule(Document doc, MCSchema schema, string strParameterMark)
        {
            // Passing an invalid category id makes the API create a multi-category schedule rather
            // than one tied to a single category.
            ViewSchedule schedule = ViewSchedule.CreateSchedule(doc, ElementId.InvalidElementId);
            TableData tableData = schedule.GetTableData();
            if (tableData != null)
            {
                TableSectionData sectionData = tableData.GetSectionData(SectionType.Header);
                if (sectionData != null)
                {
                    //There is no column and row, add one at top.
                    if (sectionData.NumberOfColumns == 0 && sectionData.NumberOfRows == 0)
                    {
                        // The column is added before the row and the document is regenerated in
                        // between. The column is then widened to the full table width, so the
                        // title text in cell (0,0) spans the schedule.
                        sectionData.InsertColumn(0, true);
                        sectionData.SetColumnWidth(0, tableData.Width);
                        doc.Regenerate();
                        sectionData.InsertRow(0);
                        sectionData.SetCellText(0, 0, schema.ScheduleName);
                    }
                }
            }
            schedule.Name = schema.ScheduleName;

            ScheduleDefinition definition = schedule.Definition;
            // Turning itemization off makes the schedule show one row per distinct combination of
            // sorted values instead of one row per element.
            definition.IsItemized = false;

            List<SchedulableField> schedulableFields = new List<SchedulableField>();
            List<string> fieldHeadings = new List<string>();
            List<bool> fieldHiddenFlags = new List<bool>();
            List<int> sortIndexes = new List<int>();
            List<int> filterIndexes = new List<int>();
            // Maps each marked shared parameter's id to its name, so a schema field's stored
            // parameter id can be checked and recognised by name. Duplicate ids keep the first
            // name.
            Dictionary<int, string> SchPar = new Dictionary<int, string>();//all the parameter are marked by the shared parameter mark

            //All the shared parameter with certain  mark.
            List<Parameter> sharedParameters = WDSCommonData.GetWDSharedParameters(doc);
            foreach (Parameter par in sharedParameters)
            {
                if (!SchPar.ContainsKey(par.Id.IntegerValue))
                {
                    SchPar.Add(par.Id.IntegerValue, par.Definition.Name);
                }
            }

            // countIndex and type_number_index end as the first and last visible column indexes of
            // the per-level count columns, which are later grouped under one "Count" header.
            int countIndex = 0;//count index 
            const int UNIION_FIELD = 1;//Type, Count
            int type_number_index = 0;//'Type' and 'Number' column index. 
            {
                for (int i = 0; i < schema.MainColumnsSelected.Count; i++)
                {
                    // Columns are processed in the schema's selection order, and fields whose
                    // parameter id is unset (zero or less) or unknown among the marked parameters
                    // are skipped.
                    string fieldColumn = schema.MainColumnsSelected[i];
                    WDSField field = schema.GetFieldByName(fieldColumn);

                    if (field != null)
                    {
                        int paraId = field.ParameterId;

                        if (paraId > 0)
                        {
                            string paraNameMarked = string.Empty;
                            if (SchPar.TryGetValue(paraId, out paraNameMarked))
                            {

                                if (paraNameMarked.CompareTo(WDSCommonData.AddMark("Type Mark", strParameterMark)) == 0)
                                {
                                    // For the Type Mark column the schedule uses the built-in type
                                    // mark of the element type rather than the marked shared
                                    // parameter. It also sorts on a hidden family-and-type column
                                    // added right after it.
                                    schedulableFields.Add(new SchedulableField(ScheduleFieldType.ElementType, new ElementId((int)BuiltInParameter.ALL_MODEL_TYPE_MARK)));

                                    fieldHeadings.Add(field.HeaderName);
                                    fieldHiddenFlags.Add(false);
                                    sortIndexes.Add(schedulableFields.Count - 1);

                                    //The "Type Mark" and "Type" are the same one.
                                    //The schedules display only one of them.
                                    string schedulable = string.Empty;

                                    schedulableFields.Add(new SchedulableField(ScheduleFieldType.Instance, new ElementId((int)BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM)));
                                    fieldHeadings.Add(schedulable);
                                    fieldHiddenFlags.Add(true);
                                    sortIndexes.Add(schedulableFields.Count - 1);

                                    // The counters are equal before the Count column has been
                                    // placed, so when Type Mark comes first both drop by one. This
                                    // subtracts the hidden family-and-type column, which occupies
                                    // a field slot but no visible column. For example, with Type
                                    // Mark first and three levels, Count then gives columns 1 to
                                    // 3, matching the visible layout.
                                    if (type_number_index - countIndex == 0)
                                    {
                                        countIndex--;
                                        type_number_index--;
                                    }
                                }
                                else if (paraNameMarked.CompareTo(WDSCommonData.AddMark("Count", strParameterMark)) == 0)
                                {
                                    // Count itself adds no field. Instead, one field per level
                                    // parameter is inserted at this point, and countIndex becomes
                                    // the index of the first of them.
                                    countIndex += schedulableFields.Count;

                                    foreach (LevelField levelField in schema.LevelsSchedField.LevelFields)
                                    {
                                        schedulableFields.Add(new SchedulableField(ScheduleFieldType.Instance, new ElementId(levelField.ParameterId)));

                                        fieldHeadings.Add(levelField.HeaderName);
                                        fieldHiddenFlags.Add(false);
                                    }

                                    // After adding the level fields, subtracting one gives the
                                    // index of the last level field. For example, Count first with
                                    // three levels gives countIndex 0 and type_number_index 2.
                                    type_number_index += schedulableFields.Count - UNIION_FIELD;
                                }
                                else
                                {
                                    schedulableFields.Add(new SchedulableField(ScheduleFieldType.Instance, new ElementId(paraId)));

                                    fieldHeadings.Add(field.HeaderName);
                                    fieldHiddenFlags.Add(false);
                                    if (paraNameMarked.CompareTo(WDSCommonData.AddMark("Number", strParameterMark)) == 0)
                                    {
                                        // Each Number column gets a NotEqual filter, applied after
                                        // the fields exist because filters refer to field ids by
                                        // position.
                                        filterIndexes.Add(schedulableFields.Count - 1);
                                    }
                                }
                            }
                        }
                    }
                }

                // Field order in the definition must match the list order after SetFields, because
                // the filter and sort indexes recorded above are positions in schedulableFields.
                SetFields(definition, schedulableFields, fieldHeadings, fieldHiddenFlags);

                List<ScheduleFilter> scheduleFilters = new List<ScheduleFilter>(); 
                for (int i = 0; i < filterIndexes.Count; i++)
                {
                    ScheduleFieldId fieldId = definition.GetFieldId(filterIndexes[i]);
                    scheduleFilters.Add(new ScheduleFilter(fieldId, ScheduleFilterType.NotEqual));
                }
                definition.SetFilters(scheduleFilters);

                // Create sets Status to false before calling, so on this path the sort and group
                // fields are always applied, in ascending order.
                if (!schema.Status)
                {
                    List<ScheduleSortGroupField> scheduleSortGroupFields = new List<ScheduleSortGroupField>();
                    for (int i = 0; i < sortIndexes.Count; i++)
                    {
                        ScheduleFieldId fieldId = definition.GetFieldId(sortIndexes[i]);
                        scheduleSortGroupFields.Add(new ScheduleSortGroupField(fieldId, ScheduleSortOrder.Ascending));
                    }
                    definition.SetSortGroupFields(scheduleSortGroupFields);
                }

                doc.Regenerate();

                // Headers are grouped only when at least two level columns exist (last index
                // greater than first). The data is refreshed first if it is out of date.
                if (schedule != null && type_number_index > countIndex)
                {
                    if (schedule.IsDataOutOfDate())
                    {
                        schedule.RefreshData();
                    }

                    schedule.GroupHeaders(SectionType.Header, countIndex, 0, type_number_index, MCScheduleRes.Count);
                }

                // A positive id means the view exists in the document. The schema is then marked
                // as built and serialised together with the mark and flags into the storage
                // entity, which GenerateUniqueSharedParameterMark reads on later runs.
                if (schedule.Id.IntegerValue > 0)
                {
                    schema.Id = schedule.Id.IntegerValue;
                    schema.GUID = schedule.UniqueId;
                    schema.Status = true;
                    string schemaString = schema.ConvertToString();
                    Entity entity = new Entity(WDSCommonData.EsSchema);
                    entity.Set<string>("WDSchema", schemaString);
                    entity.Set<bool>("ScheduleStatus", schema.Status);

                    entity.Set<string>("UniqueParameterMark", strParameterMark);
                    entity.Set<bool>("ScheduleIsOutdated", false);

                    schedule.SetEntity(entity);

                    ElementId filterId = WDSCommonData.GetShowAllPhaseFilter(doc);
                    Parameter para = schedule.get_Parameter(BuiltInParameter.VIEW_PHASE_FILTER);
                    if (para != null)
                    {
                        // The view's phase filter is replaced by the "show all" filter returned by
                        // the helper only when the two ids differ.
                        if (para.AsElementId().Compare(filterId) != 0)
                        {
                            para.Set(filterId);
                        }
                    }
                }

                return schedule;
            }
        }
        /// <summary>
        /// Writes the values the schedule shows onto each door or window type. It works in two
        /// passes: first family name, rough size and the distinct (type mark, "Family: Type") list,
        /// then type number, per-level counts and totals. It returns false if any grouped type id
        /// no longer resolves to an element type; otherwise it returns true.
        /// </summary>
        private bool UpdateWindowDoorParameters(Document doc, MCSchema schema, Dictionary<KeyValuePair<int, int>, List<int>> g_IdsOfLevelType, string strParameterMark)
        {
            //Get informations of all windows/door and stat those information 
            //G_IdsOfLevelType: spliting windowDoor by Level and type
            bool isSuccess = true;
            List<KeyValuePair<string, string>> type_FamTypeName = new List<KeyValuePair<string, string>>();//type_FamTypeName
            Dictionary<int, KeyValuePair<string, string>> id_type_FamTypeName = new Dictionary<int, KeyValuePair<string, string>>();//type_FamTypeName
            // Keys are (level, type) pairs, so a type placed on several levels is processed once
            // per level. The writes in this loop repeat the same values for that type.
            foreach (KeyValuePair<int, int> groupKey in g_IdsOfLevelType.Keys)
            {
                ElementId type = new ElementId(groupKey.Value);
                ElementType elementType = doc.GetElement(type) as ElementType;

                if (elementType == null)
                {
                    isSuccess = false;
                    continue;
                }

                Parameter typeMarkParameter = elementType.get_Parameter(BuiltInParameter.ALL_MODEL_TYPE_MARK);
                if (typeMarkParameter == null)
                {
                    // A type without a type-mark parameter stops the whole update with an
                    // exception, which escapes Create before the transaction commits.
                    throw new InvalidOperationException("no type mark?");
                }

                string typeMark = typeMarkParameter.AsString();

                FamilySymbol symbol = elementType as FamilySymbol;

                // The pair holds the type mark and the display name "Family: Type", for example
                // ("D1", "Single Door: 900x2100"). Equal pairs from the same type on several
                // levels are kept only once.
                KeyValuePair<string, string> type_familyType = new KeyValuePair<string, string>(typeMark, symbol.Family.Name + ": " + symbol.Name);

                if (!type_FamTypeName.Contains(type_familyType) && WDSCommonData.G_Types.Contains(type.IntegerValue))
                {
                    type_FamTypeName.Add(type_familyType);
                    id_type_FamTypeName.Add(symbol.Id.IntegerValue, type_familyType);
                }

                Parameter familyParameter = elementType.get_Parameter(WDSCommonData.AddMark("Family", strParameterMark));
                if (familyParameter != null)
                {
                    familyParameter.Set(symbol.Family.Name);
                }

                Parameter sizeParameter = elementType.get_Parameter(WDSCommonData.AddMark("Rough Size(WxH)", strParameterMark));
                if (sizeParameter != null)
                {
                    double height = 0.0;
                    double width = 0.0;
                    ElementId id = elementType.Category.Id;
                    // Height and width are read only for door and window types. Any other category
                    // keeps both at zero and so gets the irregular-opening text.
                    if(id.IntegerValue == (int)BuiltInCategory.OST_Doors || id.IntegerValue == (int)BuiltInCategory.OST_Windows)
                    {
                        Parameter heightParatmeter = elementType.get_Parameter(BuiltInParameter.CASEWORK_HEIGHT);
                        if (heightParatmeter != null)
                        {
                            height = WDSCommonData.ParameterToMMValue(heightParatmeter);
                        }

                        Parameter widthParatmeter = elementType.get_Parameter(BuiltInParameter.CASEWORK_WIDTH);
                        if (widthParatmeter != null)
                        {
                            width = WDSCommonData.ParameterToMMValue(widthParatmeter);
                        }
                    }

                    string rough;
                    // A missing or zero dimension falls back to a resource text. Otherwise the
                    // values are rounded to whole millimetres, for example width 900.4 and height
                    // 2100 give "900x2100".
                    if (height < 1.0E-9 || width < 1.0E-9)
                    {
                        rough = MCScheduleRes.NotRegularOpeningRefToDiagram;
                    }
                    else
                    {
                        rough = width.ToString("F0") + "x" + height.ToString("F0");
                    }

                    sizeParameter.Set(rough);
                }
            }

            Element schedObject = doc.GetElement(new ElementId(schema.Id));
            {
                // The pairs are sorted so each type gets a stable sequence number. The comparer
                // gets the schedule's sort and group fields when the view exists, and null
                // otherwise.
                if (schedObject == null)
                {
                    SortingComparer compare = new SortingComparer(null);

                    type_FamTypeName.Sort(compare);
                }
                else
                {
                    ViewSchedule schedule = schedObject as ViewSchedule;
                    ScheduleDefinition definition = schedule.Definition;

                    SortingComparer compare = new SortingComparer(definition.GetSortGroupFields());

                    type_FamTypeName.Sort(compare);
                }
                int typeCount = WDSCommonData.G_Types.Count;
                for (int m = 0; m < typeCount; m++)
                {
                    ElementId id = new ElementId(WDSCommonData.G_Types[m]);
                    ElementType elementType = doc.GetElement(id) as ElementType;

                    Parameter numberParameter = elementType.get_Parameter(WDSCommonData.AddMark("Number", strParameterMark));
                    if (numberParameter != null)
                    {
                        KeyValuePair<string, string> kv;
                        if (id_type_FamTypeName.TryGetValue(elementType.Id.IntegerValue, out kv))//G_type_FamTypeName
                        {
                            // The type's number is its position in the sorted list plus one. For
                            // example, the third pair gets "3", stored as text.
                            int familyNumber = type_FamTypeName.IndexOf(kv);
                            numberParameter.Set((familyNumber + 1).ToString());

                            List<LevelField> levelFields = new List<LevelField>();
                            // Both the schema's level fields and its selected level fields are
                            // written, so a level can appear twice and be set twice with the same
                            // value.
                            levelFields.AddRange(schema.LevelsSchedField.LevelFields);
                            levelFields.AddRange(schema.LevelsSchedField.LevelFieldListSelected);


                            foreach (LevelField levelField in levelFields)
                            {
                                string levelMarkName = levelField.GetMarkName(schema.SharedParameterMark);

                                // The exact-name lookup is tried first. If it fails, the type's
                                // parameters are searched by case-insensitive name, and a level
                                // with no matching parameter is skipped.
                                Parameter levelCountParameter = elementType.get_Parameter(levelMarkName);
                                if (levelCountParameter == null)
                                {
                                    bool isBrief = false;

                                    ParameterSet collection = elementType.Parameters;

                                    foreach (Parameter para in collection)
                                    {
                                        string name = para.Definition.Name;

                                        if (name == null)
                                        {
                                            System.Diagnostics.Trace.WriteLine("Error: no parameter name?");
                                            continue;
                                        }
                                        else if (string.Compare(name, levelMarkName, true) == 0)
                                        {
                                            isBrief = true;
                                            levelCountParameter = para;
                                            break;
                                        }
                                    }

                                    if (!isBrief)
                                    {
                                        continue;
                                    }
                                }

                                string brief = "0";
                                // Per-level counts come from the level field's TypeValue map keyed
                                // by type id. A type with no entry for a level is written as "0".
                                if (!levelField.TypeValue.TryGetValue(id.IntegerValue, out brief))
                                {
                                    brief = "0";
                                }

                                levelCountParameter.Set(brief);
                            }


                            //After updating every count line, Count total after each updating.
                            UpdateTotalCount(doc, schema, strParameterMark);
                        }
                    }
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Sums the per-level count parameters of each type into its Total parameter. The level
        /// columns are taken from the schedule definition when any match, and otherwise from all of
        /// the schema's level fields.
        /// </summary>
        private void UpdateTotalCount(Document m_ActiveDoc, MCSchema m_Schema, string parameterMark)
        {
            // The view is found by the unique id stored in the schema by CreateSchedule, so this
            // must run after the schedule has been created and its GUID saved.
            ViewSchedule schedule = m_ActiveDoc.GetElement(m_Schema.GUID) as ViewSchedule;//G_ActiveSchema.GUID
            ScheduleDefinition definition = schedule.Definition;


            List<LevelField> hasInDefinition = new List<LevelField>();
            string ignore = "･WindowDoorSchedule_" + parameterMark + "_Level_";
            for (int i = 0; i < definition.GetFieldCount(); i++)
            {
                ScheduleField field = definition.GetField(i);
                // Fields whose name contains this marked prefix are left out of the search. The
                // remaining fields count only if their parameter id maps to a schema level field.
                if (!field.GetName().Contains(ignore))
                {
                    LevelField levelField = m_Schema.LevelsSchedField.GetLevelFieldByParaId(field.ParameterId.IntegerValue);
                    if (levelField != null)
                    {
                        hasInDefinition.Add(levelField);
                    }
                }
            }
            int typeCount = WDSCommonData.G_Types.Count;
            for (int m = 0; m < typeCount; ++m)
            {
                ElementId id = new ElementId(WDSCommonData.G_Types[m]);
                ElementType elementType = m_ActiveDoc.GetElement(id) as ElementType;
                Parameter totalCountParameter = elementType.get_Parameter(WDSCommonData.AddMark("Total", parameterMark));
                if (totalCountParameter != null)
                {
                    int countTotal = 0;
                    // Once the fallback assigns the schema's full level list, it stays in use for
                    // all following types in this call.
                    if (hasInDefinition.Count == 0)
                    {
                        hasInDefinition = m_Schema.LevelsSchedField.LevelFields;
                    }
                    foreach (LevelField levelField in hasInDefinition)
                    {
                        int number = 0;
                        string levelMarkName = levelField.GetMarkName(m_Schema.SharedParameterMark);

                        Parameter levelCountParameter = elementType.get_Parameter(levelMarkName);
                        if (levelCountParameter == null)
                        {
                            bool isBrief = false;

                            ParameterSet collection = elementType.Parameters;

                            foreach (Parameter para in collection)
                            {
                                string name = para.Definition.Name;

                                if (name == null)
                                {
                                    System.Diagnostics.Trace.WriteLine("Error: no parameter name?");
                                    continue;
                                }
                                else if (string.Compare(name, levelMarkName, true) == 0)
                                {
                                    isBrief = true;
                                    levelCountParameter = para;
                                    break;
                                }
                            }

                            if (!isBrief)
                            {
                                continue;
                            }
                        }

                        string perLevel = levelCountParameter.AsString();

                        // A plain integer string is added as is. A string containing '='
                        // contributes the integer after the first '=' (for example "L=5" gives 5).
                        // Other text or an empty value contributes zero.
                        if (!int.TryParse(perLevel, out number) && !string.IsNullOrEmpty(perLevel))
                        {
                            if (perLevel.Contains('='))
                            {
                                int.TryParse(perLevel.Split(new char[] { '=' })[1], out number);
                            }
                        }
                        countTotal += number;
                    }

                    totalCountParameter.Set(countTotal);
                }
            }

            m_ActiveDoc.Regenerate();
        }
        #endregion
        #region Method SharedParameter
        /// <summary>
        /// Makes sure the shared parameter file exists and is writable, points the application at
        /// it, and then binds each marked schedule parameter and each level parameter to door and
        /// window types. It records the bound parameter ids in the schema's fields. It returns true
        /// only if at least one level parameter was newly bound in this call, and false if the file
        /// cannot be opened.
        /// </summary>
        private bool CreateSharedParameters(Document doc, string strParamMark, MCSchema schema, string[] columnNames)
        {
            string sharedFileName = GetSharedParamFileName();
            if (!System.IO.File.Exists(sharedFileName))
            {
                System.IO.FileInfo info = new System.IO.FileInfo(sharedFileName);
                if (!System.IO.Directory.Exists(info.DirectoryName))
                {
                    System.IO.Directory.CreateDirectory(info.DirectoryName);
                }
                using (System.IO.FileStream sw = System.IO.File.Create(sharedFileName))
                {
                    sw.Close();
                }
            }
            // Attributes are reset to Normal, for example clearing read-only, so the API can add
            // definitions to the file.
            System.IO.File.SetAttributes(sharedFileName, System.IO.FileAttributes.Normal);

            // This changes the shared parameter file for the whole application session, not just
            // for this document.
            doc.Application.SharedParametersFilename = sharedFileName;

            string columnName;
            WDSField field;

            string strParamNameMarked;
            bool bExisted;
            Definition def;
            {
                bool bCreated = false;
                {
                    Autodesk.Revit.ApplicationServices.Application app = doc.Application;
                    Categories categories = doc.Settings.Categories;
                    {
                        CategorySet catset = app.Create.NewCategorySet();
                        catset.Insert(categories[BuiltInCategory.OST_Windows]);
                        catset.Insert(categories[BuiltInCategory.OST_Doors]);

                        DefinitionFile defFile = null;
                        try
                        {
                            // If opening the file throws, the file is overwritten with an empty
                            // one and opened again, so any definitions it held are discarded.
                            defFile = app.OpenSharedParameterFile();
                        }
                        catch (Exception)
                        {
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(app.SharedParametersFilename))
                            {
                                sw.Close();
                            }
                            defFile = app.OpenSharedParameterFile();
                        }
                        if (defFile == null)
                        {
                            return false;
                        }


                        DefinitionGroup defgroup = defFile.Groups["WindowDoorSchedule"];
                        if (defgroup == null)
                        {
                            defgroup = defFile.Groups.Create("WindowDoorSchedule");
                        }

                        // A type binding makes each parameter hold one value per door or window
                        // type, shared by all its instances, which is why counts are stored per
                        // type.
                        TypeBinding typeBinding = app.Create.NewTypeBinding(catset);
                        {
                            List<Parameter> sharedParams = WDSCommonData.GetWDSharedParameters(doc);

                            {
                                string[] list = MCScheduleRes.Parameters;
                                for (int i = 0; i < list.Length; i++)
                                {
                                    string para = list[i];

                                    strParamNameMarked = WDSCommonData.AddMark(para, strParamMark);

                                    // A parameter already bound in the document under the marked
                                    // name is not created or bound again. Otherwise an existing
                                    // file definition is reused before a new one is created.
                                    bExisted = sharedParams.Exists(delegate(Parameter p)
                                    {
                                        return (p.Definition.Name.CompareTo(strParamNameMarked) == 0);
                                    });

                                    //Create shared parameter firstly.
                                    //Insert parameter binding into revit project secondly.
                                    if (!bExisted)
                                    {
                                        {
                                            def = defgroup.Definitions[strParamNameMarked];
                                            if (def == null)
                                            {
                                                // Each parameter is created as text or as an integer
                                                // depending on its base name. Level count parameters
                                                // below are always text.
                                                if (MCScheduleRes.IsTextParameter(para))
                                                {
                                                    def = defgroup.Definitions.Create(strParamNameMarked, ParameterType.Text, false);
                                                }
                                                else
                                                {
                                                    def = defgroup.Definitions.Create(strParamNameMarked, ParameterType.Integer, false);
                                                }
                                            }

                                            doc.ParameterBindings.Insert(def, typeBinding);
                                        }
                                    }

                                    List<Parameter> gotSharedParams = WDSCommonData.GetWDSharedParameters(doc);
                                    foreach (Parameter sharedParameter in gotSharedParams)
                                    {
                                        if (string.Compare(strParamNameMarked, sharedParameter.Definition.Name, true) == 0)
                                        {
                                            // The column is found at the same index as the
                                            // parameter in the Parameters array, so Parameters and
                                            // Columns must stay parallel. An empty resource string
                                            // falls back to the raw parameter name.
                                            columnName = MCScheduleRes.GetString(columnNames[list.ToList().IndexOf(para)]);
                                            if (string.IsNullOrEmpty(columnName))
                                            {
                                                columnName = para;
                                            }

                                            field = schema.GetFieldByName(columnName);
                                            if (field != null)
                                            {
                                                // The parameter id is stored on the schema field,
                                                // which CreateSchedule uses to pick the column's
                                                // parameter.
                                                field.ParameterId = sharedParameter.Id.IntegerValue;//save parameter id
                                            }
                                        }
                                    }
                                }

                                sharedParams = WDSCommonData.GetWDSharedParameters(doc);
                                foreach (LevelField field1 in schema.LevelsSchedField.LevelFields)
                                {
                                    // Each level parameter is checked against the bound marked
                                    // parameters by case-insensitive name. Only missing ones are
                                    // created and bound, and that sets the return value to true.
                                    string levelParameter = field1.GetMarkName(strParamMark);

                                    bool bWhether = false;
                                    foreach (Parameter sharedParameter in sharedParams)
                                    {
                                        if (string.Compare(sharedParameter.Definition.Name, levelParameter, true) == 0)
                                        {
                                            bWhether = true;
                                            break;
                                        }
                                    }

                                    if (!bWhether)
                                    {
                                        def = defgroup.Definitions[levelParameter];
                                        if (def == null)
                                        {
                                            def = defgroup.Definitions.Create(levelParameter, ParameterType.Text, false);
                                        }

                                        doc.ParameterBindings.Insert(def, typeBinding);

                                        bCreated = true;
                                    }
                                }
                            }
                        }
                    }
                }

                return bCreated;
            }
        }
        #endregion
        #region Method Extras
        /// <summary>
        /// Removes each "Count" header group found by GetGroupHeadersInfo, and only when the API
        /// allows ungrouping that column range.
        /// </summary>
        private void UnGroupHeaders(ViewSchedule schedule)
        {
            List<KeyValuePair<int, int>> info = GetGroupHeadersInfo(schedule);
            if (schedule.IsDataOutOfDate())
            {
                schedule.RefreshData();
            }

            foreach (KeyValuePair<int, int> kv in info)
            {
                int left = kv.Key;
                int right = kv.Value;

                if (schedule.CanUngroupHeaders(SectionType.Header, left, 0, right))
                {
                    schedule.UngroupHeaders(SectionType.Header, left, 0, right);
                }
            }
        }

        /// <summary>
        /// Scans the first body row's cell texts for a cell equal to the Count resource text and
        /// extends the run over the empty cells that follow. For example, cells "Type", "Count",
        /// "", "", "Total" give the range (1,3). The last field's cell is not scanned, and a run
        /// still open at the end is closed at its last empty cell.
        /// </summary>
        private List<KeyValuePair<int, int>> GetGroupHeadersInfo(ViewSchedule schedule)
        {
            //key->value represents that we should group headers from column 'Key' to column 'Value'
            List<KeyValuePair<int, int>> ret = new List<KeyValuePair<int, int>>();

            int left = 0;
            int right = 0;
            bool isStart = false;

            if (schedule.IsDataOutOfDate())
            {
                schedule.RefreshData();
            }

            for (int i = 0; i < (schedule.Definition.GetFieldCount() - 1); i++)
            {
                string fieldName = schedule.GetCellText(SectionType.Body, 0, i);
                if (fieldName.CompareTo(MCScheduleRes.Count) == 0)
                {
                    left = i;
                    right = i;
                    isStart = true;
                }
                else if (isStart)
                {
                    if (string.IsNullOrEmpty(fieldName))
                    {
                        right++;
                    }
                    else
                    {
                        ret.Add(new KeyValuePair<int, int>(left, right));

                        isStart = false;
                    }
                }
            }
            if (isStart)
            {
                ret.Add(new KeyValuePair<int, int>(left, right));
            }

            return ret;
        }
        #endregion
        #region Method - Set Schedule Fields

        /// <summary>
        /// Brings the definition's fields into line with the wanted list. It removes non-calculated
        /// fields not in the list, fixes an order, inserts missing fields at their list positions,
        /// and then sets headings and hidden flags by position. The positional step assumes the
        /// first fields now match the list one to one.
        /// </summary>
        private void SetFields(ScheduleDefinition definition, List<SchedulableField> schedulableFields, List<string> fieldHeadings, List<bool> fieldHiddenFlags)
        {
            int n = definition.GetFieldCount();
            // Removal runs from the last index down, so deleting a field does not shift the
            // indexes still to be visited. Calculated fields are never removed.
            for (int i = n - 1; i >= 0; i--)
            {
                bool hasField = true;

                ScheduleField field = definition.GetField(i);
                if (!field.IsCalculatedField)
                {
                    SchedulableField sf = field.GetSchedulableField();
                    hasField = HasSchedulableField(schedulableFields, sf);
                }
                else
                {
                    continue;
                }

                if (hasField == false)
                {
                    definition.RemoveField(i);
                }
            }

            List<ScheduleFieldId> order = new List<ScheduleFieldId>();
            for (int i = 0; i < schedulableFields.Count; ++i)
            {
                SchedulableField schedulable = schedulableFields[i];

                for (int j = definition.GetFieldCount(), k = 0; k < j; ++k)
                {
                    ScheduleField field = definition.GetField(k);
                    ScheduleFieldId fieldId = definition.GetFieldId(k);

                    if (!field.IsCalculatedField)
                    {
                        if (!order.Contains(fieldId))
                        {
                            // A non-calculated field id is added only when it is not yet listed
                            // and the list length equals its index, so these fields keep their
                            // current positions in the order.
                            if (order.Count == k)
                            {
                                order.Add(fieldId);
                            }
                        }
                    }
                    else
                    {
                        SchedulableField sf = field.GetSchedulableField();
                        if (IsEqualSchedulableField(schedulable, sf))
                            order.Add(fieldId);
                    }
                }
            }

            definition.SetFieldOrder(order);

            for (int i = 0; i < schedulableFields.Count; ++i)
            {
                SchedulableField schedulable = schedulableFields[i];
                bool bexists = false;

                for (int j = definition.GetFieldCount(), k = 0; k < j; ++k)
                {
                    ScheduleField field = definition.GetField(k);
                    if (!field.IsCalculatedField)
                    {
                        SchedulableField sf = field.GetSchedulableField();
                        if (IsEqualSchedulableField(schedulable, sf))
                        {
                            bexists = true;
                            break;
                        }
                    }
                }

                if (!bexists)
                {
                    // Inserting at index i places each missing field at its position in the wanted
                    // list, which the heading loop below relies on.
                    definition.InsertField(schedulable, i);
                }
            }

            for (int i = 0; i < schedulableFields.Count; ++i)
            {
                ScheduleField field = definition.GetField(i);
                // Headings and hidden flags are applied to the first fields of the definition by
                // position, using the parallel lists built in CreateSchedule.
                field.ColumnHeading = fieldHeadings[i];
                field.IsHidden = fieldHiddenFlags[i];
            }
        }

        /// <summary>
        /// Whether the list of schedulable fields has the specified schedulable field.
        /// </summary>
        /// <param name="schedulableFields">The list of schedulable field.</param>
        /// <param name="field">The specified schedulable field.</param>
        /// <returns>True for has the specified schedulable field, others false.</returns>
        private bool HasSchedulableField(List<SchedulableField> schedulableFields, SchedulableField field)
        {
            bool bret = false;
            // A null list, a null field or an empty list all give false. Otherwise the result is
            // true as soon as one list entry compares equal.
            if (schedulableFields == null || null == field)
            {
                return bret;
            }
            if (schedulableFields.Count == 0)
            {
                return bret;
            }
            foreach (SchedulableField sf in schedulableFields)
            {
                if (IsEqualSchedulableField(sf, field))
                {
                    bret = true;
                    return bret;
                }
            }
            return bret;
        }

        /// <summary>
        /// Is equal SchedulableField.
        /// </summary>
        /// <param name="first">SchedulableField to be compared.</param>
        /// <param name="second">SchedulableField to be compared.</param>
        /// <returns>True for equal, others false.</returns>
        private bool IsEqualSchedulableField(SchedulableField first, SchedulableField second)
        {
            // Fields of different types are never equal. For the listed field types, equality
            // means the same parameter id. Every Count field equals any other Count field, and all
            // remaining types compare unequal.
            if (first.FieldType != second.FieldType)
            {
                return false;
            }

            switch (first.FieldType)
            {
                case ScheduleFieldType.Instance:
                case ScheduleFieldType.ElementType:
                // Besides the named members, these numeric field type values are also compared by
                // parameter id.
                case (ScheduleFieldType)4:
                case (ScheduleFieldType)7:
                case (ScheduleFieldType)8:
                case (ScheduleFieldType)9:
                case (ScheduleFieldType)10:
                case (ScheduleFieldType)11:
                case (ScheduleFieldType)12:
                case (ScheduleFieldType)13:
                case (ScheduleFieldType)14:
                case (ScheduleFieldType)15:
                case (ScheduleFieldType)16:
                    {
                        if (first.ParameterId == second.ParameterId)
                        {
                            return true;
                        }
                        break;
                    }
                case ScheduleFieldType.Count:
                    {
                        return true;
                    }
                default:
                    break;
            }

            return false;
        }
        #endregion
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// The collection Ids of schedule view element.
        /// </summary>
        private static List<ElementId> G_WdScheduleIds = new List<ElementId>();
        #endregion
    }
}
