// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A tag of a room, placed in a view.</summary>
    public class RoomTag : Element
    {
        public RoomTag()
        {
            builtInCategory = BuiltInCategory.OST_RoomTags;
        }

        public ElementId TaggedLocalRoomId { get; internal set; }
    }
}
