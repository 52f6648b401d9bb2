/*
 * Runs the overlap check on the current document for the structural framing category. Any
 * exception is swallowed and turned into Cancelled; otherwise the command returns Succeeded.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.Beams;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamOvlapCheck : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                // OST_StructuralFraming is the built-in Revit category that holds beams and other
                // framing members.
                new BeamOverlapCheckOper(base.wrapper).Execute(BuiltInCategory.OST_StructuralFraming);
            }
            catch
            {
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
