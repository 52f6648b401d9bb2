// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A type of room tag.</summary>
    public class RoomTagType : FamilySymbol
    {
        /// <summary>Stand-in only: a room tag type of the (tag) family.</summary>
        public RoomTagType(Family family) : base(family)
        {
        }
    }
}
