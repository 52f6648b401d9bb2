// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>The groups of a shared parameter file.</summary>
    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly DefinitionFile file;
        private readonly List<DefinitionGroup> groups = new List<DefinitionGroup>();

        internal DefinitionGroups(DefinitionFile file)
        {
            this.file = file;
        }

        /// <summary>The group of that name, or null.</summary>
        public DefinitionGroup this[string name] { get { return groups.FirstOrDefault(g => g.Name == name); } }

        /// <summary>Adds a group and writes the file.</summary>
        public DefinitionGroup Create(string name)
        {
            DefinitionGroup group = Add(name);
            file.Save();
            return group;
        }

        internal DefinitionGroup Add(string name)
        {
            var group = new DefinitionGroup(file, name);
            groups.Add(group);
            return group;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator() { return groups.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return groups.GetEnumerator(); }
    }
}
