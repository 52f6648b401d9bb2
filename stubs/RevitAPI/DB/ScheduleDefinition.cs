// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The fields (columns) of a schedule.</summary>
    public class ScheduleDefinition
    {
        private readonly Document document;
        private readonly List<ScheduleField> fields = new List<ScheduleField>();

        internal ScheduleDefinition(Document document, ElementId categoryId)
        {
            this.document = document;
            CategoryId = categoryId;
        }

        public ElementId CategoryId { get; private set; }

        /// <summary>The fields that can be added: the parameters the category's elements carry and those the document binds to the category.</summary>
        public IList<SchedulableField> GetSchedulableFields()
        {
            return document.Elements.Where(e => !(e is ElementType) && e.Category != null && e.Category.Id == CategoryId)
                .SelectMany(e => e.Parameters.Cast<Parameter>()).Select(p => p.Definition.Name)
                .Concat(document.ParameterBindings.entries.Where(b => b.Value is ElementBinding && ((ElementBinding)b.Value).Categories.Cast<Category>().Any(c => c.Id == CategoryId)).Select(b => b.Key.Name))
                .Distinct()
                .Select(n => new SchedulableField(n)).ToList();
        }

        public ScheduleField AddField(SchedulableField schedulableField)
        {
            var field = new ScheduleField(schedulableField.Name);
            fields.Add(field);
            return field;
        }

        public int GetFieldCount() { return fields.Count; }

        public ScheduleField GetField(int index) { return fields[index]; }

        /// <summary>Whether each element has its own row; otherwise elements with equal sort values share one.</summary>
        public bool IsItemized { get; set; } = true;

        private int nextFieldId;
        private List<ScheduleFilter> filters = new List<ScheduleFilter>();
        private List<ScheduleSortGroupField> sortGroupFields = new List<ScheduleSortGroupField>();

        /// <summary>The field's id, given when first asked and kept while fields move.</summary>
        public ScheduleFieldId GetFieldId(int index)
        {
            ScheduleField field = fields[index];
            return field.FieldId ?? (field.FieldId = new ScheduleFieldId(nextFieldId++));
        }

        public ScheduleField GetField(ScheduleFieldId fieldId) { return fields.FirstOrDefault(f => f.FieldId == fieldId); }

        public bool IsValidFieldId(ScheduleFieldId fieldId) { return GetField(fieldId) != null; }

        /// <summary>The field showing the schedulable field, at the index.</summary>
        public ScheduleField InsertField(SchedulableField schedulableField, int index)
        {
            var field = new ScheduleField(schedulableField, schedulableField.GetName(document));
            fields.Insert(index, field);
            return field;
        }

        public void RemoveField(int index)
        {
            ScheduleFieldId id = fields[index].FieldId;
            fields.RemoveAt(index);
            filters.RemoveAll(f => f.FieldId == id);
            sortGroupFields.RemoveAll(f => f.FieldId == id);
        }

        /// <summary>Puts the fields of the ids first, in that order; the others follow as they were.</summary>
        public void SetFieldOrder(IList<ScheduleFieldId> fieldIds)
        {
            List<ScheduleField> ordered = fieldIds.Select(GetField).Where(f => f != null).ToList();
            ordered.AddRange(fields.Where(f => !ordered.Contains(f)).ToList());
            fields.Clear();
            fields.AddRange(ordered);
        }

        public IList<ScheduleFilter> GetFilters() { return filters.ToList(); }

        public void SetFilters(IList<ScheduleFilter> filters) { this.filters = filters.ToList(); }

        /// <summary>Puts the filter at the index of the filter list.</summary>
        public void InsertFilter(ScheduleFilter filter, int index) { filters.Insert(index, filter); }

        public IList<ScheduleSortGroupField> GetSortGroupFields() { return sortGroupFields.ToList(); }

        public void SetSortGroupFields(IList<ScheduleSortGroupField> fields) { sortGroupFields = fields.ToList(); }

        /// <summary>The text the field shows for the element: its own parameter or its type's; null when neither has it.</summary>
        internal string GetValueText(ScheduleField field, Element element)
        {
            Element type = element.Document.GetElement(element.GetTypeId());
            Parameter parameter = null;
            if (field.FieldType != ScheduleFieldType.ElementType) { parameter = element.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == field.ParameterId); }
            if (parameter == null && type != null) { parameter = type.Parameters.Cast<Parameter>().FirstOrDefault(p => p.Id == field.ParameterId); }
            if (parameter == null && field.ParameterId == new ElementId(BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM) && type is FamilySymbol)
            {
                return ((FamilySymbol)type).Family.Name + ": " + type.Name;
            }
            return parameter == null ? null : parameter.AsValueString();
        }

        /// <summary>
        /// The rows the schedule shows, as texts by field: the elements of its category (of any
        /// category for a multi-category schedule) that pass the filters (a filter without a value
        /// compares with empty text), sorted by the sort fields; unless itemized, elements with
        /// equal sort values make one row, where a count field counts them and a field that
        /// differs within the row is left empty.
        /// </summary>
        internal List<string[]> GetRows()
        {
            List<Element> elements = document.Elements.Where(e => !(e is ElementType) && !(e is View) && e.Category != null
                && (CategoryId == ElementId.InvalidElementId ? fields.Any(f => f.FieldType != ScheduleFieldType.Count && GetValueText(f, e) != null) : e.Category.Id == CategoryId)).ToList();
            elements = elements.Where(e => filters.All(f => Passes(f, GetValueText(GetField(f.FieldId), e) ?? string.Empty))).ToList();
            List<int> sortIndexes = sortGroupFields.Select(s => fields.IndexOf(GetField(s.FieldId))).Where(i => i >= 0).ToList();
            List<string[]> items = elements.Select(e => fields.Select(f => f.FieldType == ScheduleFieldType.Count ? "1" : GetValueText(f, e) ?? string.Empty).ToArray()).ToList();
            items.Sort((a, b) =>
            {
                for (int k = 0; k < sortIndexes.Count; k++)
                {
                    int result = string.Compare(a[sortIndexes[k]], b[sortIndexes[k]], StringComparison.CurrentCulture);
                    if (result != 0) { return sortGroupFields[k].SortOrder == ScheduleSortOrder.Ascending ? result : -result; }
                }
                return 0;
            });
            if (IsItemized) { return items; }
            var rows = new List<string[]>();
            foreach (var group in items.GroupBy(row => string.Join("\u0001", sortIndexes.Select(i => row[i]))))
            {
                string[] first = group.First();
                rows.Add(fields.Select((f, i) => f.FieldType == ScheduleFieldType.Count ? group.Count().ToString()
                    : group.All(row => row[i] == first[i]) ? first[i] : string.Empty).ToArray());
            }
            return rows;
        }

        private static bool Passes(ScheduleFilter filter, string text)
        {
            string value = filter.IsNullValue ? string.Empty : filter.IsStringValue ? filter.GetStringValue()
                : filter.IsDoubleValue ? filter.GetDoubleValue().ToString() : filter.IsIntegerValue ? filter.GetIntegerValue().ToString() : filter.GetElementIdValue().ToString();
            int compare = string.Compare(text, value, StringComparison.CurrentCulture);
            switch (filter.FilterType)
            {
                case ScheduleFilterType.Equal: return compare == 0;
                case ScheduleFilterType.NotEqual: return compare != 0;
                case ScheduleFilterType.GreaterThan: return compare > 0;
                case ScheduleFilterType.GreaterThanOrEqual: return compare >= 0;
                case ScheduleFilterType.LessThan: return compare < 0;
                case ScheduleFilterType.LessThanOrEqual: return compare <= 0;
                case ScheduleFilterType.Contains: return text.Contains(value);
                case ScheduleFilterType.NotContains: return !text.Contains(value);
                case ScheduleFilterType.BeginsWith: return text.StartsWith(value);
                case ScheduleFilterType.NotBeginsWith: return !text.StartsWith(value);
                case ScheduleFilterType.EndsWith: return text.EndsWith(value);
                default: return !text.EndsWith(value);
            }
        }

        public bool ShowGrandTotal { get; set; }
        public bool ShowGrandTotalCount { get; set; }
        public bool ShowGrandTotalTitle { get; set; }
    }
}
