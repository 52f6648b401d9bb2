// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A type of stairs landing; its settings are parameters (STAIRS_LANDINGTYPE_*).</summary>
    public class StairsLandingType : ElementType
    {
        public StairsLandingType()
        {
            builtInCategory = BuiltInCategory.OST_StairsLandings;
        }

        /// <summary>STAIRS_LANDINGTYPE_THICKNESS; 0 when the type lacks it.</summary>
        public double Thickness
        {
            get
            {
                Parameter p = get_Parameter(BuiltInParameter.STAIRS_LANDINGTYPE_THICKNESS);
                return p == null ? 0 : p.AsDouble();
            }
        }
    }
}
