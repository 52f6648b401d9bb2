// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>A type of a family; its instances are FamilyInstances.</summary>
    public class FamilySymbol : ElementType, IComparable<FamilySymbol>
    {
        /// <summary>Stand-in only: a type of the family (Document.LoadFamily makes one too); its type mark is empty until set.</summary>
        public FamilySymbol(Family family)
        {
            Family = family;
            AddParameter(BuiltInParameter.ALL_MODEL_TYPE_MARK, string.Empty);
        }

        public Family Family { get; private set; }

        public override Category Category { get { return Family == null ? null : Family.FamilyCategory; } }

        /// <summary>A copy under the new name; type names are unique within the family.</summary>
        public override ElementType Duplicate(string name)
        {
            foreach (Element e in Document.Elements)
            {
                var symbol = e as FamilySymbol;
                if (symbol != null && symbol.Family == Family && symbol.Name == name)
                {
                    throw new ArgumentException("A type named \"" + name + "\" exists already.");
                }
            }
            var copy = (ElementType)Copy();
            copy.Name = name;
            return Document.AddElement(copy);
        }

        /// <summary>Orders types by name.</summary>
        public int CompareTo(FamilySymbol other) { return string.Compare(Name, other.Name, StringComparison.Ordinal); }
    }
}
