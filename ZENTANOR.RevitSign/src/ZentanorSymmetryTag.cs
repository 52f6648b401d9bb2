/*
 * Command that, after the base Execute and a switch to a plan view, hands the inherited wrapper to
 * SymmetryTagManage. It returns whatever that object's Execute reports, instead of a fixed
 * Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSymmetryTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
  ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            if (!wrapper.Doc.GoToPlanView())
                return Result.Cancelled;
          var tag=  new SectionTag.SymmetryTagManage(wrapper);
            return tag.Execute();
        }
    }
}
