// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>
    /// A type of stairs: the run and landing types it uses, its limits, and the support types of
    /// its sides (the parameters STAIRSTYPE_LEFT/RIGHT_SIDE_SUPPORT_TYPE).
    /// </summary>
    public class StairsType : ElementType
    {
        public StairsType()
        {
            builtInCategory = BuiltInCategory.OST_Stairs;
            RunType = ElementId.InvalidElementId;
            LandingType = ElementId.InvalidElementId;
        }

        public ElementId RunType { get; set; }
        public ElementId LandingType { get; set; }
        public double MaxRiserHeight { get; set; }
        public double MinTreadDepth { get; set; }
        public double MinRunWidth { get; set; }

        public ElementId LeftSideSupportType
        {
            get { return SupportType(BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT_TYPE); }
            set { AddParameter(BuiltInParameter.STAIRSTYPE_LEFT_SIDE_SUPPORT_TYPE, value); }
        }

        public ElementId RightSideSupportType
        {
            get { return SupportType(BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT_TYPE); }
            set { AddParameter(BuiltInParameter.STAIRSTYPE_RIGHT_SIDE_SUPPORT_TYPE, value); }
        }

        private ElementId SupportType(BuiltInParameter parameterId)
        {
            Parameter p = get_Parameter(parameterId);
            return p == null ? ElementId.InvalidElementId : p.AsElementId();
        }
    }
}
