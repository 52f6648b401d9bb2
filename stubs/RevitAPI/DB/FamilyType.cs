// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A type of the family, in a family document.</summary>
    public class FamilyType
    {
        /// <summary>Stand-in only: a type of the name.</summary>
        public FamilyType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
