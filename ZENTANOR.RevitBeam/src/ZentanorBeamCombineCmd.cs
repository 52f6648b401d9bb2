/*
 * Runs the beam-combining operation on the current document and returns its Result directly. Any
 * exception is swallowed and reported to the host as Cancelled rather than Failed, so no error
 * text is written to message.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamCombineCmd : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            try
            {
                return new BeamCombineOper(base.wrapper).CombineBeam();
            }
            catch
            {
                return Result.Cancelled;
            }
        }
    }
}
