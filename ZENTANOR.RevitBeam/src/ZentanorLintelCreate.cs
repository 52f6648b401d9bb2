/*
 * Opens the lintel setup dialog. If creating or showing it throws, the exception text and stack
 * trace are placed in message and the command returns Cancelled, so the host receives the details.
 * Otherwise it returns Succeeded.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorLintelCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                new LintelSetup().Show(this.winImpl);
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
