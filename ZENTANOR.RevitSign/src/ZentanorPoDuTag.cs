/*
 * Command that shows the GradeDeno form, owned by the Revit main window, and returns Succeeded. It
 * first requires the base Execute to succeed and the document to switch to a plan view; otherwise
 * it returns Cancelled.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorPoDuTag : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;

            // The form class here is GradeDeno, though the command is named PoDuTag.
            Signs.GradeDeno  podu = new Signs.GradeDeno();
            podu.Show(winImpl);
            return Result.Succeeded;
        }

       
    }
}
