using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitFloor.Forms;

namespace ZENTANOR.RevitFloor
{
    /// <summary>
    /// 楼层设置
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorFloorSetup : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ViewDisciplineT discipline = wrapper.Doc.ActiveView.GetDiscipline();
            FloorSetup setup = new FloorSetup(FloorSetupData.GetFloorData(), discipline);
            // 下一步: the storeys set here go on to the level table, which makes the levels.
            if (setup.ShowDialog(winImpl) == System.Windows.Forms.DialogResult.OK)
            {
                new FloorFrom(setup.CurrentFloorData, discipline).ShowDialog(winImpl);
            }
            return Result.Succeeded;
        }
    }
}
