// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>The session as an add-in sees it at start-up: version and document events.</summary>
    public class ControlledApplication
    {
        private readonly Application application;

        /// <summary>Stand-in only: the start-up view of the session.</summary>
        public ControlledApplication(Application application)
        {
            this.application = application;
        }

        public string VersionNumber { get { return application.VersionNumber; } }
        public string VersionName { get { return application.VersionName; } }
        public ProductType Product { get { return application.Product; } }

        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened { add { application.DocumentOpened += value; } remove { application.DocumentOpened -= value; } }
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add { application.DocumentChanged += value; } remove { application.DocumentChanged -= value; } }
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving { add { application.DocumentSaving += value; } remove { application.DocumentSaving -= value; } }
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved { add { application.DocumentSaved += value; } remove { application.DocumentSaved -= value; } }
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs { add { application.DocumentSavingAs += value; } remove { application.DocumentSavingAs -= value; } }
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing { add { application.DocumentClosing += value; } remove { application.DocumentClosing -= value; } }
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated { add { application.DocumentCreated += value; } remove { application.DocumentCreated -= value; } }
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed { add { application.DocumentClosed += value; } remove { application.DocumentClosed -= value; } }
    }
}
