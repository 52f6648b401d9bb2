// Part of the plain stand-in of the host's API, written from the project's callers.
namespace Autodesk.Revit.DB
{
    /// <summary>One placement point of a family instance: a reference to its ReferencePoint.</summary>
    public class FamilyPointPlacementReference
    {
        internal FamilyPointPlacementReference(ReferencePoint point)
        {
            PointReference = new Reference(point);
        }

        public Reference PointReference { get; private set; }
    }
}
