/*
 * Opens IndoorDecorationForm as a modeless window owned by winImpl, after the base setup passes
 * and a plan view is active.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorIndoorDecorationSetting : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (!wrapper.Doc.GoToPlanView()) { return Result.Cancelled; }
            IndoorDecorationForm indoorDecorationForm = new IndoorDecorationForm();
            // Show returns immediately, so the command ends with Succeeded while the form is still
            // open and in use.
            indoorDecorationForm.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
