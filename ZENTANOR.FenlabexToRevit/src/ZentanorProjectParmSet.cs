using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit
{
    /// <summary>
    /// 工程参数设置
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorProjectParmSet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            using (var form = new ProjectParmSet())
            {
                return form.ShowDialog(winImpl) == System.Windows.Forms.DialogResult.OK ? Result.Succeeded : Result.Cancelled;
            }
        }
    }
}
