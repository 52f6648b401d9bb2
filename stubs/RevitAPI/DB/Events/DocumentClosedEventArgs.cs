// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB.Events
{
    /// <summary>After a document is closed; the document itself is gone.</summary>
    public class DocumentClosedEventArgs : EventArgs
    {
    }
}
