using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 建筑墙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorArchWallCreate : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new CreateTypeWall(false).Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
