/*
 * Command that shows ModusLabelForm, owned by the Revit main window. The base Execute must not
 * cancel and GoToPlanView must return true; otherwise the command returns Cancelled without
 * creating the form.
 */
using Autodesk.Revit;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
    RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorModusLabel : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;

            // Once the form is shown, Execute reports Succeeded.
            Signs.ModusLabelForm modusLabel = new Signs.ModusLabelForm();
            modusLabel.Show(winImpl);
            return Result.Succeeded; 
        }

    }
}
