using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitColumn.STS;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 门式刚架铰接柱脚
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSTSZJJiaoJie : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            return ZJCmds.Execute(ZJTypes.JiaoJie, commandData, ref message, elements);
        }
    }
}
