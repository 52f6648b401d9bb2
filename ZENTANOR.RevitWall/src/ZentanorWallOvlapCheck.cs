namespace ZENTANOR.RevitWall
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitWall.Walls;

    /// <summary>
    /// 墙重叠检查
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallOvlapCheck : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                new ElementOverlapCheckOper(base.wrapper).Execute();
            }
            catch
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
