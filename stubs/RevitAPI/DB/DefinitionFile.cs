// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The open shared parameter file. The stand-in keeps it as tab-separated lines,
    /// "GROUP name" and "PARAM guid name type group visible", rewritten after every change.
    /// </summary>
    public class DefinitionFile : IDisposable
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            foreach (string line in File.ReadAllLines(filename))
            {
                string[] parts = line.Split('\t');
                if (parts[0] == "GROUP" && parts.Length > 1)
                {
                    Groups.Add(parts[1]);
                }
                else if (parts[0] == "PARAM" && parts.Length > 5)
                {
                    DefinitionGroup group = Groups[parts[4]] ?? Groups.Add(parts[4]);
                    group.Definitions.Add(new ExternalDefinition(group, parts[2], (ParameterType)Enum.Parse(typeof(ParameterType), parts[3]), new Guid(parts[1]), parts[5] == "1"));
                }
            }
        }

        public string Filename { get; private set; }
        public DefinitionGroups Groups { get; private set; }

        internal void Save()
        {
            var lines = new List<string>();
            foreach (DefinitionGroup group in Groups)
            {
                lines.Add("GROUP\t" + group.Name);
                foreach (ExternalDefinition definition in group.Definitions)
                {
                    lines.Add(string.Join("\t", "PARAM", definition.GUID.ToString(), definition.Name, definition.ParameterType.ToString(), group.Name, definition.Visible ? "1" : "0"));
                }
            }
            File.WriteAllLines(Filename, lines);
        }

        public void Dispose()
        {
        }
    }
}
