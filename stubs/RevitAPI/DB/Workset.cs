// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB
{
    /// <summary>A named part of a workshared document.</summary>
    public class Workset
    {
        public string Name { get; set; }
        public WorksetKind Kind { get; set; }
    }
}
