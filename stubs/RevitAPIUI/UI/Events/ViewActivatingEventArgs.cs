// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Raised when UIDocument.ActiveView is about to change.</summary>
    public class ViewActivatingEventArgs : EventArgs
    {
        public ViewActivatingEventArgs(Document document, View currentActiveView, View newActiveView)
        {
            Document = document;
            CurrentActiveView = currentActiveView;
            NewActiveView = newActiveView;
        }

        public Document Document { get; private set; }
        public View CurrentActiveView { get; private set; }
        public View NewActiveView { get; private set; }
    }
}
