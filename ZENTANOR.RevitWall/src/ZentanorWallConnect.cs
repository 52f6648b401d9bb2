/*
 * Revit command that, unless the base command's setup cancels, opens the wall connection window
 * with the base command's winImpl as its owner.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitWall
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallConnect : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            Walls.WallConnect add = new Walls.WallConnect();
            // Show does not wait for the window to close, so Execute returns Succeeded while the
            // window is still open.
            add.Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
