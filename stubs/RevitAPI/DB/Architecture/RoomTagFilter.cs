// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>Passes room tags.</summary>
    public class RoomTagFilter : ElementFilter
    {
        public override bool PassesFilter(Element element) { return element is RoomTag; }
    }
}
