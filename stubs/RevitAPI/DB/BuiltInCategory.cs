// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The built-in categories the project names; the stand-in numbers them itself (negative, as category ids are).</summary>
    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Ceilings = -2000001,
        OST_Columns = -2000002,
        OST_CurtainWallMullions = -2000003,
        OST_CurtainWallPanels = -2000004,
        OST_DetailComponents = -2000005,
        OST_DoorTags = -2000006,
        OST_Doors = -2000007,
        OST_Entourage = -2000008,
        OST_Floors = -2000009,
        OST_Furniture = -2000010,
        OST_GenericModel = -2000011,
        OST_IOSModelGroups = -2000012,
        OST_LightingFixtures = -2000013,
        OST_Planting = -2000014,
        OST_Ramps = -2000015,
        OST_Roofs = -2000016,
        OST_RoomTags = -2000017,
        OST_Rooms = -2000018,
        OST_SpecialityEquipment = -2000019,
        OST_Stairs = -2000020,
        OST_StairsRailing = -2000021,
        OST_StructuralColumns = -2000022,
        OST_StructuralFoundation = -2000023,
        OST_StructuralFraming = -2000024,
        OST_Walls = -2000025,
        OST_WindowTags = -2000026,
        OST_Windows = -2000027,
    }
}
