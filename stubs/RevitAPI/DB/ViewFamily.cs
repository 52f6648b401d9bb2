// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>The kind of view a ViewFamilyType makes.</summary>
    public enum ViewFamily
    {
        Invalid,
        FloorPlan,
        CeilingPlan,
        StructuralPlan,
        Section,
        ThreeDimensional,
        Drafting,
        Detail,
        AreaPlan,
    }
}
