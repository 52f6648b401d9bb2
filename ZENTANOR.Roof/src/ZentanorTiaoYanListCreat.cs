using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Roof.TiaoYanList;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 挑檐明细表
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorTiaoYanListCreat : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            new TiaoYanListCreat().ShowDialog();
            return Result.Succeeded;
        }
    }
}
