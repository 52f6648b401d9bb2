/*
 * Switches to a plan view and opens the window-opening dialog, then returns Succeeded. A failed
 * base setup or an unreachable plan view returns Failed first. Exceptions from the dialog are not
 * caught here.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.WallFrameSection;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWindowOpenCreate : ExternalCommand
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
            new WindowOpening().Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
