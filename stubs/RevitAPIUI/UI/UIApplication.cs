// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// The session as the user interface sees it: the active document and the UI events. All
    /// UIApplication and UIControlledApplication objects made for one Application share one
    /// session (active document, events, ribbon).
    /// </summary>
    public class UIApplication
    {
        private readonly Session session;

        public UIApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
            session = Session.Of(application);
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }

        /// <summary>The document in the active window; null when none is open.</summary>
        public UIDocument ActiveUIDocument
        {
            get { return session.Active == null || !Application.Documents.Contains(session.Active) ? null : new UIDocument(session.Active); }
        }

        public Rectangle MainWindowExtents { get { return new Rectangle(0, 0, 1280, 1024); } }
        public Rectangle DrawingAreaExtents { get { return new Rectangle(0, 120, 1280, 1000); } }

        /// <summary>
        /// Opens the document of the path (an empty one; the file is not read) and makes it the
        /// active one, showing its first view when it has no active view yet.
        /// </summary>
        public UIDocument OpenAndActivateDocument(string fileName)
        {
            Document document = Application.OpenDocumentFile(fileName);
            session.Active = document;
            var uiDocument = new UIDocument(document);
            if (document.ActiveView == null)
            {
                View first = new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>().FirstOrDefault(v => !v.IsTemplate);
                if (first != null) { uiDocument.ActiveView = first; }
            }
            return uiDocument;
        }

        /// <summary>The dockable window of the id (registered at start-up, or an empty one).</summary>
        public DockablePane GetDockablePane(DockablePaneId id)
        {
            DockablePane pane;
            if (!session.Panes.TryGetValue(id.Guid, out pane))
            {
                pane = new DockablePane(id);
                session.Panes.Add(id.Guid, pane);
            }
            return pane;
        }

        /// <summary>Posts a built-in command to run after the current one; the stand-in's built-in commands do nothing.</summary>
        public void PostCommand(RevitCommandId commandId)
        {
        }

        public event EventHandler<IdlingEventArgs> Idling { add { session.Idling += value; } remove { session.Idling -= value; } }
        public event EventHandler<ViewActivatingEventArgs> ViewActivating { add { session.ViewActivating += value; } remove { session.ViewActivating -= value; } }
        public event EventHandler<ViewActivatedEventArgs> ViewActivated { add { session.ViewActivated += value; } remove { session.ViewActivated -= value; } }
        public event EventHandler<ApplicationClosingEventArgs> ApplicationClosing { add { session.ApplicationClosing += value; } remove { session.ApplicationClosing -= value; } }

        /// <summary>
        /// Stand-in only: the host's idle time. Raises Idling (sender: this UIApplication), then
        /// runs the external events raised since the last idle time.
        /// </summary>
        public void RaiseIdling()
        {
            EventHandler<IdlingEventArgs> idling = session.Idling;
            if (idling != null) { idling(this, new IdlingEventArgs()); }
            ExternalEvent.RunPending(this);
        }

        internal static Session SessionOf(Autodesk.Revit.ApplicationServices.Application application)
        {
            return Session.Of(application);
        }

        /// <summary>What one host session shares between its UI objects.</summary>
        internal class Session
        {
            private static readonly ConditionalWeakTable<Autodesk.Revit.ApplicationServices.Application, Session> sessions =
                new ConditionalWeakTable<Autodesk.Revit.ApplicationServices.Application, Session>();

            public static Session Of(Autodesk.Revit.ApplicationServices.Application application)
            {
                return sessions.GetValue(application, a => new Session());
            }

            public Document Active;
            public EventHandler<IdlingEventArgs> Idling;
            public EventHandler<ViewActivatingEventArgs> ViewActivating;
            public EventHandler<ViewActivatedEventArgs> ViewActivated;
            public EventHandler<ApplicationClosingEventArgs> ApplicationClosing;
            public readonly List<KeyValuePair<string, List<RibbonPanel>>> Tabs = new List<KeyValuePair<string, List<RibbonPanel>>>();
            public readonly Dictionary<Guid, DockablePane> Panes = new Dictionary<Guid, DockablePane>();
            public readonly Dictionary<Document, Autodesk.Revit.UI.Selection.SelElementSet> Selections = new Dictionary<Document, Autodesk.Revit.UI.Selection.SelElementSet>();
        }
    }
}
