// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A view of the model. It keeps its own hidden elements and categories; by default it looks
    /// down the Z axis with X to the right.
    /// </summary>
    public class View : Element
    {
        internal readonly HashSet<ElementId> hiddenIds = new HashSet<ElementId>();
        internal readonly HashSet<ElementId> hiddenCategoryIds = new HashSet<ElementId>();

        public View()
        {
            ViewDirection = XYZ.BasisZ;
            RightDirection = XYZ.BasisX;
            UpDirection = XYZ.BasisY;
            Origin = XYZ.Zero;
            builtInCategory = BuiltInCategory.OST_Views;
            AddParameter(BuiltInParameter.VIEW_SCALE, 100);
        }

        /// <summary>The view's name (the older name of Name).</summary>
        public string ViewName { get { return Name; } set { Name = value; } }

        /// <summary>The view's scale (100 for 1:100), its VIEW_SCALE parameter.</summary>
        public int Scale
        {
            get { return get_Parameter(BuiltInParameter.VIEW_SCALE).AsInteger(); }
            set { get_Parameter(BuiltInParameter.VIEW_SCALE).Set(value); }
        }

        /// <summary>Set when the view is made.</summary>
        public ViewType ViewType { get; set; }

        /// <summary>The level a plan view is made for; null for others.</summary>
        public Level GenLevel { get; set; }

        public bool IsTemplate { get; set; }

        /// <summary>From the view toward the viewer.</summary>
        public XYZ ViewDirection { get; internal set; }
        public XYZ RightDirection { get; internal set; }
        public XYZ UpDirection { get; internal set; }
        public XYZ Origin { get; internal set; }

        /// <summary>The template applied to the view; InvalidElementId when none.</summary>
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;

        public SketchPlane SketchPlane { get; set; }
        public DisplayStyle DisplayStyle { get; set; }
        public ViewDetailLevel DetailLevel { get; set; }

        public void HideElements(ICollection<ElementId> elementIds)
        {
            foreach (ElementId id in elementIds)
            {
                if (hiddenIds.Add(id)) { Record(() => hiddenIds.Remove(id)); }
            }
        }

        public void UnhideElements(ICollection<ElementId> elementIds)
        {
            foreach (ElementId id in elementIds)
            {
                if (hiddenIds.Remove(id)) { Record(() => hiddenIds.Add(id)); }
            }
        }

        /// <summary>Shows or hides a whole category in this view.</summary>
        public void SetVisibility(Category category, bool visible)
        {
            if (visible) { hiddenCategoryIds.Remove(category.Id); } else { hiddenCategoryIds.Add(category.Id); }
        }

        public bool GetVisibility(Category category) { return !hiddenCategoryIds.Contains(category.Id); }
    

        private readonly Dictionary<ElementId, OverrideGraphicSettings> elementOverrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        private readonly Dictionary<ElementId, OverrideGraphicSettings> categoryOverrides = new Dictionary<ElementId, OverrideGraphicSettings>();

        /// <summary>The overrides of the element in this view; empty settings when none.</summary>
        public OverrideGraphicSettings GetElementOverrides(ElementId elementId)
        {
            OverrideGraphicSettings settings;
            return elementOverrides.TryGetValue(elementId, out settings) ? new OverrideGraphicSettings(settings) : new OverrideGraphicSettings();
        }

        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings settings)
        {
            elementOverrides[elementId] = new OverrideGraphicSettings(settings);
        }

        /// <summary>The overrides of the category in this view; empty settings when none.</summary>
        public OverrideGraphicSettings GetCategoryOverrides(ElementId categoryId)
        {
            OverrideGraphicSettings settings;
            return categoryOverrides.TryGetValue(categoryId, out settings) ? new OverrideGraphicSettings(settings) : new OverrideGraphicSettings();
        }

        public void SetCategoryOverrides(ElementId categoryId, OverrideGraphicSettings settings)
        {
            categoryOverrides[categoryId] = new OverrideGraphicSettings(settings);
        }
}
}
