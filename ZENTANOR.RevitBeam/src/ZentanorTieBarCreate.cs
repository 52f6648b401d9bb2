/*
 * Opens the tie bar form without switching views and reports Succeeded. Only a failed base setup
 * returns Failed. Exceptions are not caught, so an error while creating or showing the form
 * reaches the host.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.Underprop;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorTieBarCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            new TieBarForm().Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
