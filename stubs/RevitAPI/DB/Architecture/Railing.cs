// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A railing of a given type placed on a host (stairs); deleted with its host.</summary>
    public class Railing : Element
    {
        private Railing(ElementId hostId, RailingPlacementPosition placePosition)
        {
            builtInCategory = BuiltInCategory.OST_StairsRailing;
            HostId = hostId;
            PlacePosition = placePosition;
        }

        public static Railing Create(Document document, ElementId stairsOrRampId, ElementId railingTypeId, RailingPlacementPosition placePosition)
        {
            var railing = document.AddElement(new Railing(stairsOrRampId, placePosition));
            railing.ChangeTypeId(railingTypeId);
            return railing;
        }

        public ElementId HostId { get; private set; }

        public RailingPlacementPosition PlacePosition { get; private set; }

        internal override bool IsDependentOn(Element other)
        {
            return other.Id == HostId;
        }
    }
}
