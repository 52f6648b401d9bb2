// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Events
{
    /// <summary>Raised after UIDocument.ActiveView has changed.</summary>
    public class ViewActivatedEventArgs : EventArgs
    {
        public ViewActivatedEventArgs(Document document, View previousActiveView, View currentActiveView)
        {
            Document = document;
            PreviousActiveView = previousActiveView;
            CurrentActiveView = currentActiveView;
        }

        public Document Document { get; private set; }
        public View PreviousActiveView { get; private set; }
        public View CurrentActiveView { get; private set; }
    }
}
