// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>Joins of the geometry of two elements (a wall and a column, say), kept by the document.</summary>
    public static class JoinGeometryUtils
    {
        /// <summary>Stand-in only: joins the two elements' geometry.</summary>
        public static void JoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            if (AreElementsJoined(document, firstElement, secondElement)) { return; }
            var join = new KeyValuePair<int, int>(firstElement.Id.IntegerValue, secondElement.Id.IntegerValue);
            document.joins.Add(join);
            document.Record(() => document.joins.Remove(join));
        }

        public static bool AreElementsJoined(Document document, Element firstElement, Element secondElement)
        {
            return IndexOf(document, firstElement, secondElement) >= 0;
        }

        public static void UnjoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            int index = IndexOf(document, firstElement, secondElement);
            if (index < 0) { throw new Autodesk.Revit.Exceptions.InvalidOperationException("The elements are not joined."); }
            var join = document.joins[index];
            document.joins.RemoveAt(index);
            document.Record(() => document.joins.Insert(index, join));
        }

        public static ICollection<ElementId> GetJoinedElements(Document document, Element element)
        {
            int id = element.Id.IntegerValue;
            return document.joins.Where(j => j.Key == id || j.Value == id)
                .Select(j => new ElementId(j.Key == id ? j.Value : j.Key)).ToList();
        }

        private static int IndexOf(Document document, Element first, Element second)
        {
            int a = first.Id.IntegerValue, b = second.Id.IntegerValue;
            return document.joins.FindIndex(j => (j.Key == a && j.Value == b) || (j.Key == b && j.Value == a));
        }
    }
}
