using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 檐口：选择屋顶后设置檐口
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorGutterSetup : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            Element roof = UIApp.PickElement("请选择屋顶：", new SelectionFilter<RoofBase>());
            if (roof == null) return Result.Cancelled;
            new GutterSetup(roof, roof.GetLevel().Name).Show(winImpl);
            return Result.Succeeded;
        }
    }
}
