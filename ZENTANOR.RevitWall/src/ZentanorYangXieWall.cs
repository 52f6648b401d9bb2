using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitWall.RetainingWalls;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 仰斜式挡土墙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorYangXieWall : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new YangXieSetup().Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
