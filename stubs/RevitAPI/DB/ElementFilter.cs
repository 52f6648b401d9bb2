// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>A test an element passes or not; collectors and other filters combine them.</summary>
    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }
}
