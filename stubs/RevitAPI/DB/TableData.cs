// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The table a schedule shows: the header section above the body.</summary>
    public class TableData
    {
        private readonly TableSectionData header = new TableSectionData();
        private readonly ViewSchedule schedule;

        internal TableData(ViewSchedule schedule)
        {
            this.schedule = schedule;
        }

        /// <summary>The width of the table: a column of 1 (in feet on paper) per shown field, at least one.</summary>
        public double Width
        {
            get { return System.Math.Max(1, schedule.GetShownFields().Count); }
        }

        /// <summary>The section at the index, in the order of SectionType (0 the header, 1 the body).</summary>
        public TableSectionData GetSectionData(int sectionIndex)
        {
            return GetSectionData((SectionType)sectionIndex);
        }

        /// <summary>The header section; the body is made from the schedule's rows each time.</summary>
        public TableSectionData GetSectionData(SectionType sectionType)
        {
            switch (sectionType)
            {
                case SectionType.Header: return header;
                case SectionType.Body: return new TableSectionData(schedule.GetBodyTexts());
                default: return null;
            }
        }
    }
}
