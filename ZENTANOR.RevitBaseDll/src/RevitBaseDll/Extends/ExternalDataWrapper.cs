/*
 * Wraps a Revit UIApplication, and optionally the ExternalCommandData of the running command. It
 * exposes the active document, view, creation factories and selection through properties. Every
 * constructor stores the new instance in a static slot, so other code (such as the element
 * builders) reaches the most recently built wrapper through Current. Properties that depend on a
 * document return null when none is active.
 */
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public class ExternalDataWrapper
    {
        UIApplication uiApp;
        ExternalCommandData commandData;
        /// <summary>
        /// This slot is shared by all callers and overwritten by every new instance, so the last
        /// one built wins.
        /// </summary>
        protected static ExternalDataWrapper m_Current;
        //用于在操作之后关闭界面
        bool m_OwnerFormClosed;

        /// <summary>
        /// 获取Revit的外部应用程序。
        /// </summary>
        public UIApplication UIApplication;

        public ExternalCommandData CommandData
        {
            get { return commandData; }
        }

        /// <summary>
        /// Chains to the UIApplication constructor first, so Current is already set before
        /// commandData is assigned. CommandData stays null when the wrapper is built from a
        /// UIApplication alone.
        /// </summary>
        public ExternalDataWrapper(ExternalCommandData commandData)
            : this(commandData.Application)
        {
            this.commandData = commandData;
        }

        public ExternalDataWrapper(UIApplication uiApp)
        {
            this.uiApp = uiApp;
            UIApplication = uiApp;
            m_Current = this;
        }

        public static ExternalDataWrapper Current
        {
            get { return m_Current; }
        }

        /// <summary>
        /// Each wrapper gets its own RvtVersion instance, created at construction.
        /// </summary>
        readonly RvtVersion rvtVersion = new RvtVersion();

        /// <summary>The handling of the host version in use.</summary>
        public RvtVersion RvtVersion
        {
            get { return rvtVersion; }
        }

        public UIApplication UIApp
        {
            get { return uiApp; }
        }

        public UIDocument UIDoc
        {
            get { return uiApp.ActiveUIDocument; }
        }

        public Autodesk.Revit.ApplicationServices.Application App
        {
            get { return uiApp.Application; }
        }

        public View ActiveView
        {
            get
            {
                // Returns null when there is no active UIDocument or it has no document, so
                // callers must check before using the view.
                if (uiApp.ActiveUIDocument == null || uiApp.ActiveUIDocument.Document == null)
                    return null;
                return uiApp.ActiveUIDocument.Document.ActiveView;
            }
        }

        public Document Doc
        {
            get
            {
                // Returns null when no UIDocument is active.
                if (uiApp.ActiveUIDocument == null)
                    return null;
                return uiApp.ActiveUIDocument.Document;
            }
        }

        public Autodesk.Revit.Creation.Application AppCreater
        {
            get { return uiApp.Application.Create; }
        }

        public Autodesk.Revit.Creation.Document DocCreater
        {
            get
            {
                // Returns null under the same conditions as ActiveView, so creation calls through
                // it need an open document.
                if (uiApp.ActiveUIDocument == null || uiApp.ActiveUIDocument.Document == null)
                    return null;
                return uiApp.ActiveUIDocument.Document.Create;
            }
        }

        public Autodesk.Revit.UI.Selection.Selection Selection
        {
            get
            {
                if (uiApp.ActiveUIDocument != null)
                    return uiApp.ActiveUIDocument.Selection;
                return null;
            }
        }

        public ProductType RevitType
        {
            get { return uiApp.Application.Product; }
        }

        /// <summary>
        /// A plain flag that callers set and read; nothing in this class acts on it.
        /// </summary>
        public bool OwnerFormClosed
        {
            get
            {
                return this.m_OwnerFormClosed;
            }
            set
            {
                this.m_OwnerFormClosed = value;
            }
        }
    }
}
