// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The id of an element in its document. Ids of built-in categories and parameters are the
    /// (negative) values of those enums.
    /// </summary>
    public class ElementId : IComparable<ElementId>
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public ElementId(BuiltInCategory category) : this((int)category)
        {
        }

        public ElementId(BuiltInParameter parameter) : this((int)parameter)
        {
        }

        public int IntegerValue { get; private set; }

        public static ElementId InvalidElementId { get { return new ElementId(-1); } }

        /// <summary>Compares the id numbers: negative, 0 or positive.</summary>
        public int Compare(ElementId id) { return IntegerValue.CompareTo(id.IntegerValue); }

        public int CompareTo(ElementId other) { return IntegerValue.CompareTo(other.IntegerValue); }

        public override bool Equals(object obj)
        {
            var other = obj as ElementId;
            return other != null && other.IntegerValue == IntegerValue;
        }

        public override int GetHashCode() { return IntegerValue; }

        public static bool operator ==(ElementId left, ElementId right)
        {
            if (ReferenceEquals(left, null)) { return ReferenceEquals(right, null); }
            return left.Equals(right);
        }

        public static bool operator !=(ElementId left, ElementId right) { return !(left == right); }

        public override string ToString() { return IntegerValue.ToString(); }
    }
}
