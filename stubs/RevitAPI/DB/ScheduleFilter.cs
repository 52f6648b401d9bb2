// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A filter of a schedule: the field, the comparison and the value (none, a number, an id or text).</summary>
    public class ScheduleFilter
    {
        private object value;

        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType)
        {
            FieldId = fieldId;
            FilterType = filterType;
        }

        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, double value) : this(fieldId, filterType) { this.value = value; }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, int value) : this(fieldId, filterType) { this.value = value; }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, ElementId value) : this(fieldId, filterType) { this.value = value; }
        public ScheduleFilter(ScheduleFieldId fieldId, ScheduleFilterType filterType, string value) : this(fieldId, filterType) { this.value = value; }

        public ScheduleFieldId FieldId { get; set; }
        public ScheduleFilterType FilterType { get; set; }

        public bool IsNullValue { get { return value == null; } }
        public bool IsDoubleValue { get { return value is double; } }
        public bool IsIntegerValue { get { return value is int; } }
        public bool IsElementIdValue { get { return value is ElementId; } }
        public bool IsStringValue { get { return value is string; } }

        public double GetDoubleValue() { return (double)value; }
        public int GetIntegerValue() { return (int)value; }
        public ElementId GetElementIdValue() { return (ElementId)value; }
        public string GetStringValue() { return (string)value; }
    }
}
