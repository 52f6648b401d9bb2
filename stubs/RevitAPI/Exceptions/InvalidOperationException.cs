// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.Exceptions
{
    /// <summary>The host refuses an operation in the current state.</summary>
    public class InvalidOperationException : Exception
    {
        public InvalidOperationException(string message) : base(message)
        {
        }
    }
}
