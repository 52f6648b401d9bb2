// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A parameter of a family.</summary>
    public class FamilyParameter
    {
        internal FamilyParameter(Definition definition, bool isInstance)
        {
            Definition = definition;
            IsInstance = isInstance;
        }

        public Definition Definition { get; private set; }
        public bool IsInstance { get; private set; }
        public bool IsReporting { get; internal set; }
        public bool IsShared { get { return Definition is ExternalDefinition; } }
    }
}
