/*
 * Command that shows IndexTagForm with the Revit main window as owner. It returns Cancelled when
 * the base Execute cancels or when the document cannot be moved to a plan view, and Succeeded once
 * the form is shown.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorIndexTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            // The plan view switch happens before the form is created, so a false result leaves no
            // form behind.
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;

            Signs.IndexTagForm indexTag = new Signs.IndexTagForm();
            indexTag.Show(winImpl);
            return Result.Succeeded;
        }

       
    }
}
