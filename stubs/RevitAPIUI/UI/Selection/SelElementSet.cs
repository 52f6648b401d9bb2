// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>The elements the user has selected in a document.</summary>
    public class SelElementSet : ElementSet
    {
        public void Add(Element element) { Insert(element); }
    }
}
