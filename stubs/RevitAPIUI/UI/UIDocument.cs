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
                Level level = view == null ? null : view.GenLevel;
                Wall wall = HostedInWall(familySymbol) ? WallAt(point) : null;
                if (wall == null)
                {
                    Document.Create.NewFamilyInstance(point, familySymbol, level, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                    continue;
                }
                // A door or window goes into the wall picked, on its location line.
                XYZ onWall = ((LocationCurve)wall.Location).Curve.Project(point).XYZPoint;
                Document.Create.NewFamilyInstance(new XYZ(onWall.X, onWall.Y, point.Z), familySymbol, wall, level ?? Document.GetElement(wall.LevelId) as Level, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
            }
        }

        /// <summary>Doors and windows are hosted by a wall.</summary>
        private static bool HostedInWall(FamilySymbol symbol)
        {
            Category category = symbol.Family == null ? null : symbol.Family.FamilyCategory;
            return category != null && (category.Id.IntegerValue == (int)BuiltInCategory.OST_Doors || category.Id.IntegerValue == (int)BuiltInCategory.OST_Windows);
        }

        /// <summary>The wall whose plan the point lies in (within half its width of its location line).</summary>
        private Wall WallAt(XYZ point)
        {
            foreach (Wall wall in new FilteredElementCollector(Document).OfClass(typeof(Wall)))
            {
                var location = wall.Location as LocationCurve;
                if (location == null) { continue; }
                Curve curve = location.Curve;
                XYZ flat = new XYZ(point.X, point.Y, curve.GetEndPoint(0).Z);
                if (curve.Distance(flat) <= wall.Width / 2 + 1e-6) { return wall; }
            }
            return null;
        }

        /// <summary>
        /// The view shown; setting another raises ViewActivating, then ViewActivated. A null view
        /// is refused, as every caller that may have none checks for it first.
        /// </summary>
        public View ActiveView
        {
            get { return Document.ActiveView; }
            set
            {
                View current = Document.ActiveView;
                if (value == null) { throw new ArgumentNullException("value"); }
                if (value == current) { return; }
                UIApplication.Session session = UIApplication.SessionOf(Document.Application);
                var uiApplication = new UIApplication(Document.Application);
                if (session.ViewActivating != null) { session.ViewActivating(uiApplication, new ViewActivatingEventArgs(Document, current, value)); }
                Document.ActiveView = value;
                if (session.ViewActivated != null) { session.ViewActivated(uiApplication, new ViewActivatedEventArgs(Document, current, value)); }
            }
        }
    }
}
