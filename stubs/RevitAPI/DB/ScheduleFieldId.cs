// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The id of a field within its schedule definition; it stays while fields are inserted, moved or removed.</summary>
    public class ScheduleFieldId
    {
        public ScheduleFieldId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as ScheduleFieldId;
            return !ReferenceEquals(other, null) && other.IntegerValue == IntegerValue;
        }

        public override int GetHashCode() { return IntegerValue; }

        public static bool operator ==(ScheduleFieldId left, ScheduleFieldId right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(ScheduleFieldId left, ScheduleFieldId right) { return !(left == right); }
    }
}
