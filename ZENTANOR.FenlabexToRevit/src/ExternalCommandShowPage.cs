/*
 * Stores the command data in Globals.m_commandData and then shows the panels through
 * Globals.ShowPanels. The command is enabled only while a document is open.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ExternalCommandShowPage : ExternalCommand, IExternalCommandAvailability
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }
           
            // Assigned before ShowPanels is called, so the value is already set when the panels
            // are shown.
            Globals.m_commandData = commandData;
            Globals.ShowPanels(commandData.Application);
            return Result.Succeeded;
        }


        /// <summary>
        /// Enabled only when an active UI document exists; the selected categories are ignored.
        /// </summary>
        public bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
        {
            return applicationData.ActiveUIDocument != null;
        }
    }
}
