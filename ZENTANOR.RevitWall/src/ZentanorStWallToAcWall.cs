namespace ZENTANOR.RevitWall
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitWall.Walls;

    /// <summary>
    /// 结构墙转建筑墙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorStWallToAcWall : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            new WallTypeChange(base.wrapper).ChangeWallType(0);
            return Result.Succeeded;
        }
    }
}
