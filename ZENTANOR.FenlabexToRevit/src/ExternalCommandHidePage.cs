/*
 * Hides the panels through Globals.HidePanels. The command is enabled only while a document is
 * open in the Revit UI.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ExternalCommandHidePage : ExternalCommand, IExternalCommandAvailability
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }

            Globals.HidePanels(commandData.Application);
            return Result.Succeeded;
        }


        /// <summary>
        /// Revit calls this to decide whether the command is enabled. It returns true only when an
        /// active UI document exists, whatever categories are selected.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return applicationData.ActiveUIDocument != null;
        }
    }
}
