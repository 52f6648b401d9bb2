using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Roof.StairList;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 台阶统计表
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorStairListCreat : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            new StairListCreat().ShowDialog();
            return Result.Succeeded;
        }
    }
}
