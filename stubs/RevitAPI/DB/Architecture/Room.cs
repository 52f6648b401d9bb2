// Part of the plain stand-in of the host's API, written from the project's callers.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// A room. Its height (ROOM_HEIGHT, read-only) follows its limits: the upper level's
    /// elevation plus the upper offset, less its own level's elevation plus the lower offset.
    /// </summary>
    public class Room : SpatialElement
    {
        public Room()
        {
            builtInCategory = BuiltInCategory.OST_Rooms;
        }

        internal override void ParameterSet(Parameter parameter)
        {
            base.ParameterSet(parameter);
            var definition = parameter.Definition as InternalDefinition;
            if (definition == null) { return; }
            BuiltInParameter id = definition.BuiltInParameter;
            if (id != BuiltInParameter.ROOM_UPPER_LEVEL && id != BuiltInParameter.ROOM_UPPER_OFFSET && id != BuiltInParameter.ROOM_LOWER_OFFSET) { return; }
            Parameter upperLevel = get_Parameter(BuiltInParameter.ROOM_UPPER_LEVEL);
            Level upper = upperLevel == null || Document == null ? null : Document.GetElement(upperLevel.AsElementId()) as Level;
            if (upper == null || Level == null) { return; }
            Parameter upperOffset = get_Parameter(BuiltInParameter.ROOM_UPPER_OFFSET);
            Parameter lowerOffset = get_Parameter(BuiltInParameter.ROOM_LOWER_OFFSET);
            double height = upper.Elevation + (upperOffset == null ? 0 : upperOffset.AsDouble()) - Level.Elevation - (lowerOffset == null ? 0 : lowerOffset.AsDouble());
            AddParameter(BuiltInParameter.ROOM_HEIGHT, height).IsReadOnly = true;
        }
    }
}
