namespace ZENTANOR.RevitWall
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitWall.Walls;

    /// <summary>
    /// 墙修改
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallEditCmd : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            return new WallModifySetupBus(base.wrapper).WallModify();
        }
    }
}
