// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB.Events
{
    public class DocumentChangedEventArgs : EventArgs
    {
        public DocumentChangedEventArgs(Document document) { Document = document; }
        public Document Document { get; private set; }

        public Document GetDocument() { return Document; }

        /// <summary>The elements the change added; none unless the host hands them in.</summary>
        public System.Collections.Generic.ICollection<ElementId> GetAddedElementIds() { return AddedElementIds; }

        internal System.Collections.Generic.List<ElementId> AddedElementIds { get; } = new System.Collections.Generic.List<ElementId>();
    }
}
