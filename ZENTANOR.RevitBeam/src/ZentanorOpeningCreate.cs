/*
 * Opens the opening setup dialog without switching views first. If it throws, the message and
 * stack trace are joined with a single space into message and the command returns Cancelled.
 * Otherwise the command returns Succeeded.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.Openings;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorOpeningCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                new OpeningSetup().Show(this.winImpl);
            }
            catch (System.Exception exception)
            {
                message = exception.Message + " " + exception.StackTrace;
                return Result.Cancelled;
            }
            return Result.Succeeded;
        }
    }
}
