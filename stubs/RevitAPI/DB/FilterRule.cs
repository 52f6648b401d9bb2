// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A test of one parameter value of an element.</summary>
    public abstract class FilterRule
    {
        public abstract bool ElementPasses(Element element);
    }
}
