using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Roof
{
    /// <summary>
    /// 弧形屋顶
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorArcSlopeRoof : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) return Result.Cancelled;
            new ArcSlopeRoofSetup().Show(winImpl);
            return Result.Succeeded;
        }
    }
}
