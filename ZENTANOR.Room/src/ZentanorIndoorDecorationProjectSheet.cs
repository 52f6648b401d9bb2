/*
 * Opens the IndoorDecorationProjectSheet form modally after the base setup passes. No plan view is
 * required, and unlike the indoor decoration sheet command, no room parameters are checked first.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorIndoorDecorationProjectSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            
            IndoorDecorationProjectSheet indoorDecorationProject = new IndoorDecorationProjectSheet();
            // This blocks until the form closes, and the command then reports Succeeded.
            indoorDecorationProject.ShowDialog();
            return Result.Succeeded;
        }
    }
}
