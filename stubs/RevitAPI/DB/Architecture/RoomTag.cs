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

        /// <summary>The tag's type; none when the tag was made without one.</summary>
        public RoomTagType RoomTagType
        {
            get { return Document == null ? null : Document.GetElement(GetTypeId()) as RoomTagType; }
            set { ChangeTypeId(value.Id); }
        }
    }
}
