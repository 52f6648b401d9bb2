// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>How a parameter definition is bound into a document.</summary>
    public abstract class Binding
    {
    }
}
