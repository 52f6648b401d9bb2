// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The common base of the filters that combine other filters (and, or).</summary>
    public abstract class ElementLogicalFilter : ElementFilter
    {
    }
}
