// Part of the plain stand-in of the host's API, written from the project's callers.

namespace Autodesk.Revit.Exceptions
{
    /// <summary>A file could not be read or written.</summary>
    public class IOException : System.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }
}
