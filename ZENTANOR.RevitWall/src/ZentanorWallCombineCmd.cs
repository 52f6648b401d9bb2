namespace ZENTANOR.RevitWall
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitWall.Walls;

    /// <summary>
    /// 墙合并
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallCombineCmd : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                return new WallCombineOper(base.wrapper).CombineWall();
            }
            catch
            {
                return Result.Cancelled;
            }
        }
    }
}
