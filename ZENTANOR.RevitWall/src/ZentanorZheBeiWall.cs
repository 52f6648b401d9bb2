using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitWall.RetainingWalls;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 折背式挡土墙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorZheBeiWall : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new ZheBeiSetup().Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
