// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.Attributes
{
    /// <summary>Marks how an external command or application handles transactions.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; private set; }
    }
}
