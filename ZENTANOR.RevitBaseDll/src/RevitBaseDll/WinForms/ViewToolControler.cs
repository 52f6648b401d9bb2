/*
 * Owns a single lazily created ViewTool panel and keeps it in step with Revit document and view
 * events. Run stores the UIControlledApplication and attaches the handlers. Start loads the opened
 * views, or hides the panel if it is already started. Stop detaches the handlers and hides the
 * panel. The Started flag, the panel's HideToolView event and CloseViewTool work together so that
 * Start alternates between showing and hiding. ViewActivated records PreviousView, which the
 * ViewChange command reads.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 视图工具控制器。
    /// </summary>
    public static class ViewToolControler
    {
        /// <summary>
        /// All flags start cleared except Started, as Run ties the tool to the host's events at
        /// load and Stop unties them; the first Start call loads the tool while it does not exist.
        /// </summary>
        static ViewToolControler()
        {
            State = false;
            Started = true;
            IsOpening = false;
            uiCtrlApp = null;
            onwerViewTool = null;
        }
        /// <summary>
        /// This field is set only by Run. While it is null, WrappeEvents returns without attaching
        /// anything.
        /// </summary>
        private static UIControlledApplication uiCtrlApp;
        private static ViewTool onwerViewTool;
        private static ViewTool OnwerViewTool
        {
            get
            {
                // The panel is created on first access. Its HideToolView handler clears Started,
                // so a panel hidden from its own UI is reloaded, not closed, by the next Start.
                if (onwerViewTool == null)
                {
                    onwerViewTool = new ViewTool();
                    onwerViewTool.HideToolView += () =>
                    {
                        Started = false;
                    };
                }
                return ViewToolControler.onwerViewTool;
            }
        }
        /// <summary>
        /// This flag becomes true once the no-document cleanup has run, and is reset when a
        /// document is active again. As a result the cleanup runs once per stretch without a
        /// document.
        /// </summary>
        private static bool State;
        private static bool Started;
        public static void CloseViewTool()
        {
            // When the panel was never created, nothing happens and Started keeps its value.
            // Unlike Stop, this leaves the event handlers attached.
            if (onwerViewTool != null)
            {
                onwerViewTool.Hide();
                Started = false;
            }
        }

        /// <summary>
        /// 切换视图面板显示。
        /// </summary>
        public static void ChangeToolViewPostion()
        {
            // Nothing happens until the panel has been created by Start or by an event handler.
            if (onwerViewTool != null)
            {
                if (ExternalDataWrapper.Current.Doc == null)
                {
                    if (!State)
                    {
                        State = true;
                        //项目视图管理窗口消失时，清空视图工具，避免出现相关错误。
                        OnwerViewTool.ClearMenu();
                        OnwerViewTool.Hide();
                        // PostCommand queues the command for Revit to run later rather than
                        // running it inside this call. The two dockable panes with fixed ids are
                        // hidden directly.
                        ExternalDataWrapper.Current.UIApp.PostCommand(PostableCommand.CloseHiddenWindows);
                        DockablePaneId dockableId = new DockablePaneId(new Guid("652EB9C0-1B6C-4AB6-A809-E8DE1EB70A0A"));
                        SetWindowVisibility(uiCtrlApp, dockableId, false);
                        DockablePaneId dockableId1 = new DockablePaneId(new Guid("1639079F-D36C-46FD-BE52-A8BE315E18B1"));
                        SetWindowVisibility(uiCtrlApp, dockableId1, false);
                    }
                }
                else
                {
                    State = false;
                    //根据打开的视图窗口调整窗口大小。
                    OnwerViewTool.AutoChangeSize();

                }
            }
        }
        private static void SetWindowVisibility(UIControlledApplication application, DockablePaneId dockablePaneId, bool state)
        {
            // Any exception from the pane lookup or from Show or Hide is swallowed, so a pane that
            // cannot be reached leaves the caller unaffected.
            try
            {
                DockablePane dockablePane = application.GetDockablePane(dockablePaneId);
                if (dockablePane != null)
                {
                    if (state)
                        dockablePane.Show();
                    else
                        dockablePane.Hide();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 运行视图工具。
        /// </summary>
        /// <param name="uiCtrlerApp"></param>
        public static void Run(UIControlledApplication uiCtrlerApp)
        {
            uiCtrlApp = uiCtrlerApp;
            WrappeEvents(uiCtrlApp, true);
        }
        /// <summary>
        /// 启动视图工具。
        /// </summary>
        /// <param name="doc"></param>
        public static void Start(Document doc)
        {
            // Acts as a toggle once the panel exists: a second call while started hides the panel
            // instead of reloading it.
            if (!Started || onwerViewTool == null)
            {
                // Started is set before the views are loaded, so the next Start call hides the
                // panel.
                Started = true;
                //载入打开的视图菜单。
                OnwerViewTool.LoadOpenedViews(doc);
                // Any set already attached by Run is removed first, so each event runs the
                // handlers once.
                WrappeEvents(uiCtrlApp, false);
                // If Run was never called, uiCtrlApp is null and both calls do nothing.
                WrappeEvents(uiCtrlApp, true);
                OnwerViewTool.AutoChangeSize();
            }
            else
            {
                CloseViewTool();
            }
        }
        /// <summary>
        /// 停止视图工具。
        /// </summary>
        public static void Stop()
        {
            // The Started guard makes a second Stop a no-op, so handlers are not detached twice.
            if (Started)
            {
                Started = false;
                WrappeEvents(uiCtrlApp, false);
                // Going through the property creates a panel here if none exists, only to hide it.
                OnwerViewTool.Hide();

            }
        }
        private static void WrappeEvents(UIControlledApplication uiCtrlApp, bool isApplyEvent)
        {
            if (uiCtrlApp == null)
            {
                return;
            }
            if (isApplyEvent)
            {
                uiCtrlApp.ControlledApplication.DocumentOpened += uiCtrlApp_ControlledApplication_DocumentOpened;
                uiCtrlApp.ControlledApplication.DocumentChanged += uiCtrlApp_ControlledApplication_DocumentChanged;
                uiCtrlApp.ControlledApplication.DocumentSaving += uiCtrlApp_ControlledApplication_DocumentSaving;
                uiCtrlApp.ControlledApplication.DocumentSaved += uiCtrlApp_ControlledApplication_DocumentSaved;
                uiCtrlApp.ControlledApplication.DocumentSavingAs += uiCtrlApp_ControlledApplication_DocumentSavingAs;
                uiCtrlApp.ControlledApplication.DocumentClosing += uiCtrlApp_ControlledApplication_DocumentClosing;
                uiCtrlApp.ViewActivating += uiCtrlApp_ViewActivating;
                uiCtrlApp.ViewActivated += uiCtrlApp_ViewActivated;
                uiCtrlApp.ApplicationClosing += uiCtrlApp_ApplicationClosing;
            }
            else
            {
                uiCtrlApp.ControlledApplication.DocumentOpened -= uiCtrlApp_ControlledApplication_DocumentOpened;
                uiCtrlApp.ControlledApplication.DocumentChanged -= uiCtrlApp_ControlledApplication_DocumentChanged;
                uiCtrlApp.ControlledApplication.DocumentSaving -= uiCtrlApp_ControlledApplication_DocumentSaving;
                uiCtrlApp.ControlledApplication.DocumentSaved -= uiCtrlApp_ControlledApplication_DocumentSaved;
                uiCtrlApp.ControlledApplication.DocumentSavingAs -= uiCtrlApp_ControlledApplication_DocumentSavingAs;
                uiCtrlApp.ControlledApplication.DocumentClosing -= uiCtrlApp_ControlledApplication_DocumentClosing;
                uiCtrlApp.ViewActivating -= uiCtrlApp_ViewActivating;
                uiCtrlApp.ViewActivated -= uiCtrlApp_ViewActivated;
                uiCtrlApp.ApplicationClosing -= uiCtrlApp_ApplicationClosing;
            }
        }
        private static void uiCtrlApp_ApplicationClosing(object sender, Autodesk.Revit.UI.Events.ApplicationClosingEventArgs e)
        {
        }

        private static void uiCtrlApp_ControlledApplication_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            // Opening a document drops the remembered view, so ViewChange has nothing to return to
            // until the next view switch.
            PreviousView = null;
        }
        private static void uiCtrlApp_ControlledApplication_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
        }
        private static void uiCtrlApp_ControlledApplication_DocumentSavingAs(object sender, DocumentSavingAsEventArgs e)
        {
            OnwerViewTool.LoadOpenedViews(e.Document);
        }
        private static void uiCtrlApp_ControlledApplication_DocumentSaving(object sender, DocumentSavingEventArgs e)
        {
        }
        private static void uiCtrlApp_ControlledApplication_DocumentSaved(object sender, DocumentSavedEventArgs e)
        {
        }
        private static void uiCtrlApp_ControlledApplication_DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            // Menu entries for the closing document are removed by its path, or by its title when
            // there is no path.
            OnwerViewTool.UnloadDocumentMenu(e.Document.GetPathNameOrTitle());
        }
        private static void uiCtrlApp_ViewActivating(object sender, Autodesk.Revit.UI.Events.ViewActivatingEventArgs e)
        {
            if (!IsOpening)
            {
                IsOpening = true;
            }
        }
        private static bool IsOpening;
        public static View PreviousView;
        private static void uiCtrlApp_ViewActivated(object sender, Autodesk.Revit.UI.Events.ViewActivatedEventArgs e)
        {
            IsOpening = false;
            // The view that was active before the switch is stored for ViewChange, which checks it
            // for null before use.
            PreviousView = e.PreviousActiveView;
            // The panel's view list is rebuilt from the activated view's document on each switch,
            // which also creates the panel if it does not exist yet.
            OnwerViewTool.LoadOpenedViews(e.Document);
        }
    }
}
