using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitSlab.Floors;

namespace ZENTANOR.RevitSlab
{
    /// <summary>
    /// 建筑楼板-预制砼板
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorArchFloorPrefabricate : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new FloorPrefabricate(false).Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
