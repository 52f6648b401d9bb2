/*
 * After a plan view is reached, hands the command data, message and element set to
 * BeamCmds.Execute with BeamTypes.Single and returns its Result unchanged. A failed base setup or
 * an unreachable plan view returns Failed first.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.STS;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorSTSBeam : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            if (!ViewExtend.GoToPlanView(base.wrapper.Doc))
            {
                return Result.Failed;
            }
            return BeamCmds.Execute(BeamTypes.Single, commandData, ref message, elements);
        }
    }
}
