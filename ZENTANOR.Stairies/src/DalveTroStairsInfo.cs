/*
 * A Revit command with manual transaction and regeneration that, once the shared base setup
 * passes, reads the active document's families and worksets and reports Succeeded. The file also
 * holds a selection filter that lets pick operations accept only stairs.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;

namespace ZENTANOR.Stairies
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DalveTroStairsInfo:ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // If the base setup reports Failed, the command stops here and returns Failed to
            // Revit.
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            Document doc = ExternalDataWrapper.Current.Doc;
            FamilyExtend.GetFamilys(doc);
            WorksetTable table = doc.GetWorksetTable();
            WorksetKindFilter filter = new WorksetKindFilter(WorksetKind.UserWorkset, true);
            FilteredWorksetCollector collector = new FilteredWorksetCollector(doc);
            collector.ToWorksets();

            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }

    public class StairsFilters : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        /// <summary>
        /// Accepts an element only when it is a Stairs instance; any other element, and a null one,
        /// is refused.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            if (elem is Stairs)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts every reference, so all filtering rests on AllowElement.
        /// </summary>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
