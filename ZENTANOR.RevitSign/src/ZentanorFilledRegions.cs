/*
 * Command that creates filled regions directly: after the base Execute succeeds, it builds a
 * FilledRegions helper on the inherited wrapper and calls CreateFilledRegion with no element list.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
    RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorFilledRegions : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;

            // Unlike the area fill command, no selection form and no plan view check come before
            // this.
            Signs.FilledRegions filled = new Signs.FilledRegions(wrapper);
            filled.CreateFilledRegion();

            return Result.Succeeded;
        }
    }
}
