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

        internal string Name { get; private set; }

        public string GetName() { return Name; }
    }
}
