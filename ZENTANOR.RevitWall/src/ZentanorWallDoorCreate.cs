using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitWall.Openings;

namespace ZENTANOR.RevitWall
{
    /// <summary>
    /// 门
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallDoorCreate : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
          ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            new DoorAndWindowForm(true, TelementTypes.Door).Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
