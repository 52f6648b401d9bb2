/*
 * Command that shows ParameterFilterForm modally and returns Succeeded when it closes. Unlike the
 * other commands here, it neither calls the base Execute nor switches to a plan view.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorParameterFilter : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, ElementSet elements)
        {
            Signs.ParameterFilterForm form = new Signs.ParameterFilterForm();
            form.ShowDialog();
            return Result.Succeeded;
        }
    }
}
