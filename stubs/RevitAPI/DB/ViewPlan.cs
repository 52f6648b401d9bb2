// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;
namespace Autodesk.Revit.DB
{
    /// <summary>A plan view of a level, with its view range.</summary>
    public class ViewPlan : View
    {
        private PlanViewRange viewRange = new PlanViewRange();

        /// <summary>A new plan view of the level, of the type (a floor plan unless the type makes a ceiling or structural plan), its work plane the level's.</summary>
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId)
        {
            var type = document.GetElement(viewFamilyTypeId) as ViewFamilyType;
            var view = new ViewPlan
            {
                GenLevel = document.GetElement(levelId) as Level,
                ViewType = type != null && type.ViewFamily == ViewFamily.CeilingPlan ? ViewType.CeilingPlan : type != null && type.ViewFamily == ViewFamily.StructuralPlan ? ViewType.EngineeringPlan : ViewType.FloorPlan,
            };
            view.ChangeTypeId(viewFamilyTypeId);
            view.LevelId = levelId;
            document.AddElement(view);
            view.AddParameter(BuiltInParameter.VIEW_DISCIPLINE, 1);
            view.SketchPlane = SketchPlane.Create(document, new Plane(XYZ.BasisZ, new XYZ(0, 0, view.GenLevel == null ? 0 : view.GenLevel.Elevation)));
            return view;
        }

        /// <summary>A plan goes with its level.</summary>
        internal override bool IsDependentOn(Element other) { return GenLevel == other; }

        public PlanViewRange GetViewRange() { return viewRange.Copy(); }

        public void SetViewRange(PlanViewRange newViewRange)
        {
            PlanViewRange old = viewRange;
            Record(() => viewRange = old);
            viewRange = newViewRange.Copy();
        }

        /// <summary>The area scheme of an area plan; null for other plans.</summary>
        public AreaScheme AreaScheme { get; private set; }

        /// <summary>A new area plan of the scheme for the level, of the document's area plan type, named after the level as no other area plan is.</summary>
        public static ViewPlan CreateAreaPlan(Document document, ElementId areaSchemeId, ElementId levelId)
        {
            var level = document.GetElement(levelId) as Level;
            var view = new ViewPlan { GenLevel = level, ViewType = ViewType.AreaPlan, AreaScheme = document.GetElement(areaSchemeId) as AreaScheme };
            view.LevelId = levelId;
            ViewFamilyType type = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == ViewFamily.AreaPlan);
            if (type != null) { view.ChangeTypeId(type.Id); }
            // Named after the level, numbered where another area plan has that name already.
            string name = level.Name;
            for (int n = 1; new FilteredElementCollector(document).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().Any(v => v.ViewType == ViewType.AreaPlan && v.Name == name); n++) { name = level.Name + "(" + n + ")"; }
            document.AddElement(view);
            view.Name = name;
            view.AddParameter(BuiltInParameter.VIEW_DISCIPLINE, 1);
            return view;
        }
    }
}
