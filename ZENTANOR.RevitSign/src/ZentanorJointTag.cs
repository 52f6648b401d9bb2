/*
 * Command that opens JointTagForm from the SectionTag namespace, owned by the Revit main window.
 * It does this after the base Execute succeeds and a plan view is made active; either check
 * failing returns Cancelled.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorJointTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;

            // JointTagForm comes from SectionTag rather than Signs, like the section tag command.
            SectionTag.JointTagForm frm=new SectionTag.JointTagForm();
            frm.Show(winImpl);
          
            return Result.Succeeded;
        }
    }
}
