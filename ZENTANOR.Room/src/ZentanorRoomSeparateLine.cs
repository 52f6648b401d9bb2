/*
 * Opens BoundaryLineForm with argument 0 as a modeless window owned by winImpl, after the base
 * setup passes and a plan view is active. The area separation command opens the same form with
 * argument 1.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorRoomSeparateLine : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }

            BoundaryLineForm boundaryLineForm = new BoundaryLineForm(0);
            // Show returns at once, so Succeeded does not mean the form's work is done.
            boundaryLineForm.Show(winImpl);

            return Result.Succeeded;
        }
    }
}
