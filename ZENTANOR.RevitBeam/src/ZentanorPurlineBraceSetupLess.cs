namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;

    /// <summary>
    /// 檩条隅撑：打开隅撑设置，按所选方式在檩条与梁的交点布置隅撑
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorPurlineBraceSetupLess : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            new PurlineBraceSetupLess().Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
