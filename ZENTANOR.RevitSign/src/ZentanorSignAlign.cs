/*
 * Command that shows the SignAlign form, owned by the Revit main window. The base Execute must
 * succeed and GoToPlanView must return true; otherwise Cancelled is returned and no form is
 * created.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSignAlign : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;
            // Once shown, the command returns Succeeded.
            Signs.SignAlign align=   new Signs.SignAlign();
            align.Show(winImpl);
            return Result.Succeeded;
        }
       
    }
}
