// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A schedule: a table of the elements of one category, with the fields of its definition.</summary>
    public class ViewSchedule : View
    {
        public ViewSchedule()
        {
            ViewType = ViewType.Schedule;
        }

        public ScheduleDefinition Definition { get; private set; }

        private TableData tableData;
        /// <summary>The header groups: left column, heading row, right column, and the caption.</summary>
        private readonly List<System.Tuple<int, int, int, string>> headerGroups = new List<System.Tuple<int, int, int, string>>();

        /// <summary>The table the schedule shows.</summary>
        public TableData GetTableData() { return tableData ?? (tableData = new TableData(this)); }

        /// <summary>The stand-in makes the rows each time they are read, so they are never out of date.</summary>
        public bool IsDataOutOfDate() { return false; }

        public void RefreshData()
        {
        }

        internal List<ScheduleField> GetShownFields()
        {
            return Enumerable.Range(0, Definition.GetFieldCount()).Select(Definition.GetField).Where(f => !f.IsHidden).ToList();
        }

        /// <summary>The body: the column headings (with the caption of a header group above its columns' headings, "caption: heading"), then the rows, of the shown fields.</summary>
        internal List<string[]> GetBodyTexts()
        {
            List<ScheduleField> shown = GetShownFields();
            var all = Enumerable.Range(0, Definition.GetFieldCount()).Select(Definition.GetField).ToList();
            var texts = new List<string[]>();
            texts.Add(shown.Select((f, column) => GroupCaption(column) == null ? f.ColumnHeading : GroupCaption(column) + ": " + f.ColumnHeading).ToArray());
            foreach (string[] row in Definition.GetRows())
            {
                texts.Add(shown.Select(f => row[all.IndexOf(f)]).ToArray());
            }
            return texts;
        }

        private string GroupCaption(int column)
        {
            var group = headerGroups.FirstOrDefault(g => g.Item1 <= column && column <= g.Item3);
            return group == null ? null : group.Item4;
        }

        /// <summary>The cell's text: the header section's own, or the body's headings (row 0) and rows.</summary>
        public string GetCellText(SectionType sectionType, int row, int column)
        {
            if (sectionType == SectionType.Header) { return GetTableData().GetSectionData(SectionType.Header).GetCellText(row, column); }
            List<string[]> body = GetBodyTexts();
            return row < body.Count && column < body[row].Length ? body[row][column] : string.Empty;
        }

        /// <summary>Puts the caption above the headings of the columns left to right (row is the heading row, 0).</summary>
        public void GroupHeaders(SectionType sectionType, int left, int row, int right, string caption)
        {
            headerGroups.Add(System.Tuple.Create(left, row, right, caption));
        }

        /// <summary>Whether exactly these columns are grouped under one caption.</summary>
        public bool CanUngroupHeaders(SectionType sectionType, int left, int row, int right)
        {
            return headerGroups.Any(g => g.Item1 == left && g.Item2 == row && g.Item3 == right);
        }

        public void UngroupHeaders(SectionType sectionType, int left, int row, int right)
        {
            headerGroups.RemoveAll(g => g.Item1 == left && g.Item2 == row && g.Item3 == right);
        }

        /// <summary>A schedule of the category's elements.</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId)
        {
            var schedule = new ViewSchedule();
            schedule.Definition = new ScheduleDefinition(document, categoryId);
            return document.AddElement(schedule);
        }

        /// <summary>A schedule of the category's elements (areas of the area scheme).</summary>
        public static ViewSchedule CreateSchedule(Document document, ElementId categoryId, ElementId areaSchemeId)
        {
            return CreateSchedule(document, categoryId);
        }
    

        /// <summary>Whether the columns left to right exist and none of them is grouped under a caption yet.</summary>
        public bool CanGroupHeaders(SectionType sectionType, int left, int row, int right)
        {
            return left >= 0 && left <= right && right < Definition.GetFieldCount()
                && !headerGroups.Any(g => g.Item1 <= right && left <= g.Item3);
        }
}
}
