// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The definitions of one shared parameter group.</summary>
    public class Definitions : IEnumerable<Definition>
    {
        private readonly DefinitionFile file;
        private readonly DefinitionGroup group;
        private readonly List<Definition> definitions = new List<Definition>();

        internal Definitions(DefinitionFile file, DefinitionGroup group)
        {
            this.file = file;
            this.group = group;
        }

        /// <summary>The definition of that name, or null.</summary>
        public Definition this[string name] { get { return definitions.FirstOrDefault(d => d.Name == name); } }

        /// <summary>Adds a shared parameter with a new GUID and writes the file.</summary>
        public Definition Create(string name, ParameterType type, bool visible)
        {
            var definition = new ExternalDefinition(group, name, type, Guid.NewGuid(), visible);
            definitions.Add(definition);
            file.Save();
            return definition;
        }

        internal void Add(Definition definition) { definitions.Add(definition); }

        public IEnumerator<Definition> GetEnumerator() { return definitions.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return definitions.GetEnumerator(); }
    }
}
