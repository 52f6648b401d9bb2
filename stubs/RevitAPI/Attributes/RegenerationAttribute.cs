// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.Attributes
{
    /// <summary>Marks how an external command or application asks for regeneration.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
            Option = option;
        }

        public RegenerationOption Option { get; private set; }
    }
}
