// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A parameter that a schedule can show as a field.</summary>
    public class SchedulableField
    {
        internal SchedulableField(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public string GetName(Document document) { return Name; }
    }
}
