using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitFloor.Forms;

namespace ZENTANOR.RevitFloor
{
    /// <summary>
    /// 楼层表
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorFloorFrom : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new FloorFrom(FloorSetupData.GetFloorData() ?? FloorSetupData.AnalyticFloorData(), wrapper.Doc.ActiveView.GetDiscipline()).ShowDialog(winImpl);
            return Result.Succeeded;
        }
    }
}
