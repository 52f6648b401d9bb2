using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitFloor.Forms;

namespace ZENTANOR.RevitFloor
{
    /// <summary>
    /// 自动标高标注: 选取的楼板、开洞、墙体、柱子自动标注
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorLevelAutoNote : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return new LevelAutoNote(wrapper).DrawLevelNote();
        }
    }
}
