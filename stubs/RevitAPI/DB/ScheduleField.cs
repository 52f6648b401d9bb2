// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A field (column) of a schedule.</summary>
    public class ScheduleField
    {
        internal ScheduleField(string name)
        {
            Name = name;
        }

        /// <summary>A field showing the schedulable field, under its name.</summary>
        internal ScheduleField(SchedulableField schedulableField, string name) : this(name)
        {
            FieldType = schedulableField.FieldType;
            parameterId = schedulableField.ParameterId;
        }

        internal string Name { get; private set; }

        public string GetName() { return Name; }

        /// <summary>The id the definition gives the field, or null before it asks.</summary>
        internal ScheduleFieldId FieldId { get; set; }

        private ElementId parameterId;
        private string columnHeading;

        public ScheduleFieldType FieldType { get; private set; }

        /// <summary>The parameter the field shows; InvalidElementId for a count.</summary>
        public ElementId ParameterId { get { return parameterId ?? ElementId.InvalidElementId; } }

        /// <summary>The text above the column; the field's name until set.</summary>
        public string ColumnHeading
        {
            get { return columnHeading ?? Name; }
            set { columnHeading = value; }
        }

        public bool IsHidden { get; set; }

        /// <summary>The stand-in makes no formula fields.</summary>
        public bool IsCalculatedField { get { return false; } }

        public SchedulableField GetSchedulableField() { return new SchedulableField(FieldType, ParameterId); }

        /// <summary>Whether the field's column is summed in the totals.</summary>
        public bool HasTotals { get; set; }
    

        private FormatOptions formatOptions;

        /// <summary>How the field's values are shown; null uses the document's units.</summary>
        public FormatOptions GetFormatOptions() { return formatOptions; }

        public void SetFormatOptions(FormatOptions options) { formatOptions = options; }
}
}
