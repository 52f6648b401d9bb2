// Part of the plain stand-in of the host's API, written from the project's callers.
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A drawing sheet; views are placed on it through viewports.</summary>
    public class ViewSheet : View
    {
        public ViewSheet() { ViewType = ViewType.DrawingSheet; }

        /// <summary>The views placed on the sheet.</summary>
        public ViewSet Views
        {
            get
            {
                ViewSet views = new ViewSet();
                foreach (Viewport port in Document.Elements.OfType<Viewport>().Where(p => p.SheetId == Id))
                {
                    views.Insert(Document.GetElement(port.ViewId) as View);
                }
                return views;
            }
        }

        /// <summary>A new sheet with the title block (null for none).</summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            ViewSheet sheet = document.AddElement(new ViewSheet());
            FamilySymbol titleBlock = document.GetElement(titleBlockTypeId) as FamilySymbol;
            if (titleBlock != null)
            {
                FamilyInstance block = document.AddElement(new FamilyInstance(titleBlock, Structure.StructuralType.NonStructural));
                block.OwnerViewId = sheet.Id;
            }
            return sheet;
        }
    }
}
