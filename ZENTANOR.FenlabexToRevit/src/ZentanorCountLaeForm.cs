using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit
{
    /// <summary>
    /// 锚固长度计算
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorCountLaeForm : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            new CountLaeForm().Show(winImpl);
            return Result.Succeeded;
        }
    }
}
