// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.Exceptions
{
    /// <summary>The user cancelled the operation (a pick with nothing picked).</summary>
    public class OperationCanceledException : Exception
    {
        public OperationCanceledException(string message) : base(message)
        {
        }
    }
}
