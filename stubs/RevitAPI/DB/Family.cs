// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A loaded family; its types are the FamilySymbols that name it.</summary>
    public class Family : Element
    {
        /// <summary>The category of the family's types and instances.</summary>
        public Category FamilyCategory { get; set; }

        public FamilySymbolSet Symbols
        {
            get
            {
                var set = new FamilySymbolSet();
                if (Document != null)
                {
                    foreach (FamilySymbol symbol in Document.Elements.OfType<FamilySymbol>().Where(s => s.Family == this)) { set.Append(symbol); }
                }
                return set;
            }
        }

        /// <summary>Stand-in only: the instance parameters (name, value) that each instance of the family carries, from its family file.</summary>
        internal System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> InstanceParameters { get; } = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>();

        /// <summary>Whether the family can be opened for editing; true unless a test says otherwise.</summary>
        public bool IsEditable { get; set; } = true;
    }
}
