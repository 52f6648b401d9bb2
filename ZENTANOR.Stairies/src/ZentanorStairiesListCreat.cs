/*
 * A Revit command that, once the shared base setup succeeds, shows the StairiesListCreat form as a
 * modal dialog.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.StairiesList;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace ZENTANOR.Stairies
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorStairiesListCreat:ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // A Failed base setup ends the command before the form is created.
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            else
            {
                StairiesListCreat slc = new StairiesListCreat();
                // ShowDialog blocks until the form closes, and the command reports Succeeded
                // whatever the dialog's result was.
                slc.ShowDialog();
                return Autodesk.Revit.UI.Result.Succeeded;
            }
        }
    }
}
