// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The document's parameter bindings: which definition is added to which categories.</summary>
    public class BindingMap
    {
        internal readonly List<KeyValuePair<Definition, Binding>> entries = new List<KeyValuePair<Definition, Binding>>();

        /// <summary>Binds a definition not bound yet; false when it is.</summary>
        public bool Insert(Definition key, Binding item)
        {
            if (Contains(key)) { return false; }
            entries.Add(new KeyValuePair<Definition, Binding>(key, item));
            return true;
        }

        /// <summary>Binds the definition, replacing its binding.</summary>
        public bool ReInsert(Definition key, Binding item)
        {
            entries.RemoveAll(e => e.Key.Name == key.Name);
            entries.Add(new KeyValuePair<Definition, Binding>(key, item));
            return true;
        }

        public bool Contains(Definition key) { return entries.Any(e => e.Key.Name == key.Name); }

        public DefinitionBindingMapIterator ForwardIterator() { return new DefinitionBindingMapIterator(entries.ToList()); }
    }
}
