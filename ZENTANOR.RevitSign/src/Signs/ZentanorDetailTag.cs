/*
 * Command that opens the detail tag form. After the base Execute succeeds and the document is
 * moved to a plan view, it shows a DetailTag owned by the Revit main window and returns Succeeded.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 详图标注
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual),
	RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorDetailTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            // If GoToPlanView returns false, no form is created and the command reports Cancelled.
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;

            Signs.DetailTag form=new DetailTag();
            form.Show(winImpl);
            return Result.Succeeded;
        }

       
    }

   
}
