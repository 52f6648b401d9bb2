// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    /// <summary>A document as shown to the user: its active view and the user's selection.</summary>
    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Autodesk.Revit.UI.Selection.Selection(document);
        }

        public Document Document { get; private set; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; private set; }

        /// <summary>The session the document is open in.</summary>
        public UIApplication Application { get { return new UIApplication(Document.Application); } }

        /// <summary>Redraws the active view; the stand-in draws nothing.</summary>
        public void RefreshActiveView()
        {
        }

        /// <summary>Zooms the active view to the elements; the stand-in has no view to zoom.</summary>
        public void ShowElements(ElementSet elements)
        {
        }

        public void ShowElements(Element element)
        {
        }

        /// <summary>
        /// Places instances of the type at the points the user picks, on the active view's level,
        /// until the user cancels the pick.
        /// </summary>
        public void PromptForFamilyInstancePlacement(FamilySymbol familySymbol)
        {
            View view = ActiveView;
            while (true)
            {
                XYZ point;
                try { point = Selection.PickPoint("放置构件"); }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException) { return; }
                Document.Create.NewFamilyInstance(point, familySymbol, view == null ? null : view.GenLevel, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
            }
        }

        /// <summary>The view shown; setting another raises ViewActivating, then ViewActivated.</summary>
        public View ActiveView
        {
            get { return Document.ActiveView; }
            set
            {
                View current = Document.ActiveView;
                if (value == null || value == current) { return; }
                UIApplication.Session session = UIApplication.SessionOf(Document.Application);
                var uiApplication = new UIApplication(Document.Application);
                if (session.ViewActivating != null) { session.ViewActivating(uiApplication, new ViewActivatingEventArgs(Document, current, value)); }
                Document.ActiveView = value;
                if (session.ViewActivated != null) { session.ViewActivated(uiApplication, new ViewActivatedEventArgs(Document, current, value)); }
            }
        }
    }
}
