using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitFloor.Forms.FloorCopies;

namespace ZENTANOR.RevitFloor
{
    /// <summary>
    /// 楼层复制: 复制到指定楼层
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorFloorCopyDefine : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return new FloorCopyManager(wrapper).CopyFloor(wrapper.Doc.ActiveView.GetDiscipline(), CopyToTargets.Define);
        }
    }
}
