/*
 * Revit command that runs the shared base setup and, unless that setup cancels, opens a WallPlinth
 * window owned by the Revit main window.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ZENTANOR.RevitWall
{
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class ZentanorBrimGroove : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // Stops here when the base command setup reports Cancelled.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            WallPlinth add = new WallPlinth();
            add.Show(this.winImpl);
            // Succeeded is reported once the window has been shown, whatever the user later does
            // in it.
            return Result.Succeeded;
        }
    }
}
