using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.WindowDoor.Statistic;

namespace ZENTANOR.WindowDoor
{
    /// <summary>
    /// 门窗表表头编辑
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorHeaderEditForm : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Cancelled)
                return Autodesk.Revit.UI.Result.Cancelled;
            HeaderEditForm frm = new HeaderEditForm();
            frm.ShowDialog();
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
