// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Raised by UIApplication.Close before the session ends.</summary>
    public class ApplicationClosingEventArgs : EventArgs
    {
    }
}
