/*
 * Revit command that, once the base setup succeeds, shows the MCPlanConfig form modally and
 * reports success whatever the form's result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.WindowDoor.Forms;


namespace ZENTANOR.WindowDoor
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorMCPlanConfig : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // 继承自IExternalCommand接口的函数
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Cancelled)
                return Autodesk.Revit.UI.Result.Cancelled;
            // ShowDialog blocks until the form closes, and its DialogResult is not used.
            MCPlanConfig frm = new MCPlanConfig();
            frm.ShowDialog();
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
