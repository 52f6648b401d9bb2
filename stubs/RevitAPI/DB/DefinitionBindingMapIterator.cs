// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>Walks a BindingMap: MoveNext, then Key and Current.</summary>
    public class DefinitionBindingMapIterator
    {
        private readonly List<KeyValuePair<Definition, Binding>> entries;
        private int index = -1;

        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> entries)
        {
            this.entries = entries;
        }

        public bool MoveNext() { return ++index < entries.Count; }
        public Definition Key { get { return entries[index].Key; } }
        public object Current { get { return entries[index].Value; } }
    }
}
