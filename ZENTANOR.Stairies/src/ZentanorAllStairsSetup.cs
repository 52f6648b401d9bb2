using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using ZENTANOR.Stairies.Forms;

namespace ZENTANOR.Stairies
{
    /// <summary>
    /// 打开整跑楼梯参数设置窗体
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorAllStairsSetup : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            new AllStairsSetup().Show(winImpl);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
