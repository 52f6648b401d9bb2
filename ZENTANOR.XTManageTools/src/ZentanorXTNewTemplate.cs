/*
 * A Revit external command that only runs the base ExternalCommand setup and reports success; it
 * shows no dialog and calls no business code.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.XTManageTools.Business;
using ZENTANOR.XTManageTools.UI;
using System.Windows.Forms;
namespace ZENTANOR.XTManageTools
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorXTNewTemplate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            base.Execute(commandData, ref message, elements);

            // Succeeded is returned unconditionally, because no step here can fail.
            return Result.Succeeded;
        }

    }
}
