using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies
{
    /// <summary>
    /// 打开楼梯参数设定的基础窗体
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorBaseStairsForm : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            new BaseStairsForm().Show(winImpl);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
