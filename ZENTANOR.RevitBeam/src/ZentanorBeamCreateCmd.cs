/*
 * Switches to a plan view and opens the beam-type creation dialog. If the base setup fails or no
 * plan view can be reached, the command returns Failed before any dialog is shown.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitBeam;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamCreateCmd : ExternalCommand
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
            try
            {
                new CreateTypeBeam().Show(this.winImpl);
            }
            catch (Exception exception)
            {
                // The error is shown to the user and the command still reports Succeeded, so the
                // host does not report a failure of its own.
                MessageShow.Show(exception);
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }
    }
}
