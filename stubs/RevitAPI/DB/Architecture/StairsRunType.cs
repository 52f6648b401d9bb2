// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// A type of stairs run; its settings are parameters (STAIRS_RUNTYPE_*, STAIRS_TRISERTYPE_*),
    /// which the properties read (0 when the type lacks one).
    /// </summary>
    public class StairsRunType : ElementType
    {
        public StairsRunType()
        {
            builtInCategory = BuiltInCategory.OST_StairsRuns;
        }

        public double StructuralDepth { get { return DoubleOf(BuiltInParameter.STAIRS_RUNTYPE_STRUCTURAL_DEPTH); } }

        public double TreadThickness { get { return DoubleOf(BuiltInParameter.STAIRS_TRISERTYPE_TREAD_THICKNESS); } }

        public double RiserThickness { get { return DoubleOf(BuiltInParameter.STAIRS_TRISERTYPE_RISER_THICKNESS); } }

        /// <summary>The structural depth under the treads plus the tread thickness.</summary>
        public double TotalDepth { get { return StructuralDepth + TreadThickness; } }

        /// <summary>STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE: 1 smooth, otherwise stepped.</summary>
        public StairsUndersideSurfaceStyle UndersideSurfaceStyle
        {
            get
            {
                Parameter p = get_Parameter(BuiltInParameter.STAIRS_RUNTYPE_UNDERSIDE_SURFACE_TYPE);
                return p != null && p.AsInteger() == 1 ? StairsUndersideSurfaceStyle.Smooth : StairsUndersideSurfaceStyle.Stepped;
            }
        }

        private double DoubleOf(BuiltInParameter parameterId)
        {
            Parameter p = get_Parameter(parameterId);
            return p == null ? 0 : p.AsDouble();
        }
    }
}
