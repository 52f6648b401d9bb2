using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using ZENTANOR.Stairies.Forms;

namespace ZENTANOR.Stairies
{
    /// <summary>
    /// 打开单跑直梯参数设定窗体（另一版）
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorSingleStraightStairsEx : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Failed)
            {
                return Autodesk.Revit.UI.Result.Failed;
            }
            new T1SingleStraightStairsEx().Show(winImpl);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
