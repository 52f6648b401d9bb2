// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// What an add-in's application gets at start-up: the session's events, its ribbon (tabs of
    /// panels) and the add-in's own id.
    /// </summary>
    public class UIControlledApplication
    {
        /// <summary>The tab that panels made without a tab name go to.</summary>
        private const string AddInsTab = "Add-Ins";
        private readonly UIApplication uiApplication;
        private readonly UIApplication.Session session;

        /// <summary>Stand-in only: the start-up view of the session for the add-in of the id.</summary>
        public UIControlledApplication(UIApplication uiApplication, AddInId activeAddInId)
        {
            this.uiApplication = uiApplication;
            session = UIApplication.SessionOf(uiApplication.Application);
            ActiveAddInId = activeAddInId;
            ControlledApplication = new ControlledApplication(uiApplication.Application);
        }

        public AddInId ActiveAddInId { get; private set; }
        public ControlledApplication ControlledApplication { get; private set; }

        public event EventHandler<IdlingEventArgs> Idling { add { uiApplication.Idling += value; } remove { uiApplication.Idling -= value; } }
        public event EventHandler<ViewActivatingEventArgs> ViewActivating { add { uiApplication.ViewActivating += value; } remove { uiApplication.ViewActivating -= value; } }
        public event EventHandler<ViewActivatedEventArgs> ViewActivated { add { uiApplication.ViewActivated += value; } remove { uiApplication.ViewActivated -= value; } }
        public event EventHandler<ApplicationClosingEventArgs> ApplicationClosing { add { uiApplication.ApplicationClosing += value; } remove { uiApplication.ApplicationClosing -= value; } }

        /// <summary>Adds a ribbon tab; a tab of that name must not exist yet.</summary>
        public void CreateRibbonTab(string tabName)
        {
            if (FindTab(tabName) != null) { throw new ArgumentException("The ribbon tab \"" + tabName + "\" exists already."); }
            session.Tabs.Add(new KeyValuePair<string, List<RibbonPanel>>(tabName, new List<RibbonPanel>()));
        }

        /// <summary>Adds a panel to an existing tab.</summary>
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            List<RibbonPanel> panels = FindTab(tabName);
            if (panels == null) { throw new ArgumentException("There is no ribbon tab \"" + tabName + "\"."); }
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }

        /// <summary>Adds a panel to the add-ins tab.</summary>
        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            if (FindTab(AddInsTab) == null) { CreateRibbonTab(AddInsTab); }
            return CreateRibbonPanel(AddInsTab, panelName);
        }

        /// <summary>The panels of a tab; throws when there is no such tab.</summary>
        public List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            List<RibbonPanel> panels = FindTab(tabName);
            if (panels == null) { throw new ArgumentException("There is no ribbon tab \"" + tabName + "\"."); }
            return panels.ToList();
        }

        /// <summary>The panels of the add-ins tab.</summary>
        public List<RibbonPanel> GetRibbonPanels()
        {
            List<RibbonPanel> panels = FindTab(AddInsTab);
            return panels == null ? new List<RibbonPanel>() : panels.ToList();
        }

        /// <summary>Stand-in only: the ribbon's tab names in the order they were made, for the host to show.</summary>
        public IList<string> GetRibbonTabNames()
        {
            return session.Tabs.Select(t => t.Key).ToList();
        }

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

        /// <summary>Adds a dockable window: the provider fills in its content and first place at once.</summary>
        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            if (session.Panes.ContainsKey(id.Guid)) { throw new ArgumentException("The dockable pane \"" + title + "\" is registered already."); }
            var data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            session.Panes.Add(id.Guid, new DockablePane(id) { Title = title, Content = data.FrameworkElement });
        }

        private List<RibbonPanel> FindTab(string tabName)
        {
            return session.Tabs.Where(t => t.Key == tabName).Select(t => t.Value).FirstOrDefault();
        }
    }
}
