using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitWall.WallAdorn;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 墙裙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallDadoAdorn : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new WallAdornForm(1).Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
