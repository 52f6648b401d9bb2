// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Moves and copies elements.</summary>
    public static class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            Element element = document.GetElement(elementId);
            if (element.Location != null) { element.Location.Move(translation); }
            MoveGeometry(element, translation);
        }

        public static void MoveElements(Document document, ICollection<ElementId> elementIds, XYZ translation)
        {
            foreach (ElementId id in elementIds) { MoveElement(document, id, translation); }
        }

        /// <summary>Turns the element by the angle (radians) around the axis.</summary>
        public static void RotateElement(Document document, ElementId elementId, Line axis, double angle)
        {
            Element element = document.GetElement(elementId);
            if (element.Location != null) { element.Location.Rotate(axis, angle); }
            TransformGeometry(element, Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
        }

        /// <summary>Copies the element, moved by the vector; returns the copy's id.</summary>
        public static ICollection<ElementId> CopyElement(Document document, ElementId elementId, XYZ translation)
        {
            Element copy = document.GetElement(elementId).Copy();
            document.AddElement(copy);
            MoveElement(document, copy.Id, translation);
            return new List<ElementId> { copy.Id };
        }

        public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> elementIds, XYZ translation)
        {
            return elementIds.SelectMany(id => CopyElement(document, id, translation)).ToList();
        }

        private static void TransformGeometry(Element element, Transform transform)
        {
            List<GeometryObject> old = element.geometry;
            element.Record(() => element.geometry = old);
            element.geometry = old.Select(g => g.Transformed(transform)).ToList();
            foreach (GeometryObject g in element.geometry) { g.SetOwner(element); }
        }

        private static void MoveGeometry(Element element, XYZ translation)
        {
            List<GeometryObject> old = element.geometry;
            element.Record(() => element.geometry = old);
            element.geometry = old.Select(g => g.Transformed(Transform.CreateTranslation(translation))).ToList();
            foreach (GeometryObject g in element.geometry) { g.SetOwner(element); }
        }
    }
}
