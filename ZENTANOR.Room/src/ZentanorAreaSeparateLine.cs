/*
 * Opens BoundaryLineForm with argument 1 as a modeless window owned by winImpl, after the base
 * setup passes and a plan view is active. The room separation command opens the same form with
 * argument 0.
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
    public class ZentanorAreaSeparateLine : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            BoundaryLineForm boundaryLineForm = new BoundaryLineForm(1);
            // Show returns at once, so Succeeded is reported while the form is still open and in
            // use.
            boundaryLineForm.Show(winImpl);

            return Result.Succeeded;
        }
    }
}
