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

        /// <summary>The parameter of that id, read from the element itself or from its type.</summary>
        public SchedulableField(ScheduleFieldType fieldType, ElementId parameterId)
        {
            FieldType = fieldType;
            this.parameterId = parameterId;
        }

        internal string Name { get; private set; }

        public string GetName(Document document) { return Name ?? document.ParameterName(ParameterId) ?? FieldType.ToString(); }

        private readonly ElementId parameterId;

        public ScheduleFieldType FieldType { get; private set; }

        public ElementId ParameterId { get { return parameterId ?? ElementId.InvalidElementId; } }
    }
}
