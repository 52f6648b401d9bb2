// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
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
            Element original = document.GetElement(elementId);
            Element copy = original.Copy();
            document.AddElement(copy);
            // The copy of a structural beam or column has its own analytical line.
            Structure.AnalyticalModel model = original.GetAnalyticalModel();
            if (model != null && model.FollowsOwner) { document.AddElement(new Structure.AnalyticalModel(copy)); }
            MoveElement(document, copy.Id, translation);
            return new List<ElementId> { copy.Id };
        }

        public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> elementIds, XYZ translation)
        {
            return elementIds.SelectMany(id => CopyElement(document, id, translation)).ToList();
        }

        /// <summary>
        /// Copies the elements of the source view into the destination view, moved by the
        /// transform: every level a copy references (its own, its base and top) moves up or down by
        /// as many levels (ordered by elevation) as the destination view's level lies from the source
        /// view's (one with no level that far keeps it), and the copy rises as its own level does
        /// (by the difference of the views' elevations when it has none).
        /// </summary>
        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> elementsToCopy, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            Document document = sourceView.Document;
            Level from = sourceView.GenLevel;
            Level to = destinationView.GenLevel;
            XYZ rise = from != null && to != null ? new XYZ(0, 0, to.Elevation - from.Elevation) : XYZ.Zero;
            List<Level> levels = document.Elements.OfType<Level>().OrderBy(l => l.Elevation).ToList();
            int storeys = from != null && to != null ? levels.IndexOf(to) - levels.IndexOf(from) : 0;
            Func<ElementId, Level> moved = levelId =>
            {
                int index = levels.FindIndex(l => l.Id == levelId);
                return index >= 0 && index + storeys >= 0 && index + storeys < levels.Count ? levels[index + storeys] : null;
            };
            List<ElementId> copies = new List<ElementId>();
            foreach (ElementId id in elementsToCopy)
            {
                Element copy = document.GetElement(id).Copy();
                document.AddElement(copy);
                Level own = copy.Level, ownMoved = moved(copy.LevelId);
                if (ownMoved != null) { copy.LevelId = ownMoved.Id; }
                foreach (Parameter parameter in copy.Parameters)
                {
                    Level level = parameter.StorageType == StorageType.ElementId ? moved(parameter.AsElementId()) : null;
                    if (level != null) { parameter.Set(level.Id); }
                }
                if (copy.OwnerViewId == sourceView.Id) { copy.OwnerViewId = destinationView.Id; }
                XYZ move = own != null && ownMoved != null ? new XYZ(0, 0, ownMoved.Elevation - own.Elevation) : rise;
                MoveElement(document, copy.Id, move + additionalTransform.Origin);
                copies.Add(copy.Id);
            }
            return copies;
        }

        /// <summary>Adds a copy of the element with its geometry reflected in the plane; the element itself stays.</summary>
        public static void MirrorElement(Document document, ElementId elementId, Plane plane)
        {
            Element copy = document.GetElement(elementId).Copy();
            document.AddElement(copy);
            Transform reflection = Transform.CreateReflection(plane);
            TransformGeometry(copy, reflection);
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
    

        /// <summary>Adds copies of the elements with their geometry reflected in the plane; the elements themselves stay.</summary>
        public static void MirrorElements(Document document, ICollection<ElementId> elementIds, Plane plane)
        {
            foreach (ElementId id in elementIds.ToList()) { MirrorElement(document, id, plane); }
        }

        public static void RotateElements(Document document, ICollection<ElementId> elementIds, Line axis, double angle)
        {
            foreach (ElementId id in elementIds.ToList()) { RotateElement(document, id, axis, angle); }
        }
}
}
