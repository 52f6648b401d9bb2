/*
 * Revit command that, unless the base command's setup cancels, opens the wall sweep list dialog
 * modally and reports success once it closes.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ZENTANOR.RevitWall
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallSweepListCreat : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            WallSweepList.WallSweepListCreat WallSweepList = new WallSweepList.WallSweepListCreat();
            // No owner window is passed here, and the dialog result has no effect on the Result
            // that is returned.
            WallSweepList.ShowDialog();
            return Result.Succeeded;
        }
    }
}
