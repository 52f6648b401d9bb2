// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A shared parameter definition from the shared parameter file.</summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(DefinitionGroup ownerGroup, string name, ParameterType parameterType, Guid guid, bool visible)
            : base(name, parameterType)
        {
            OwnerGroup = ownerGroup;
            GUID = guid;
            Visible = visible;
        }

        public Guid GUID { get; private set; }
        public bool Visible { get; private set; }
        public DefinitionGroup OwnerGroup { get; private set; }
    }
}
