/*
 * Command that opens SectionTagForm, owned by the Revit main window, and returns Succeeded. The
 * base Execute and the plan view switch are checked first; a cancel or a false result returns
 * Cancelled before the form exists.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
   RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSectionTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;
            var sectionTag = new SectionTag.SectionTagForm();
            sectionTag.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
