/*
 * Switches to a plan view and opens the plane underprop form. The form receives the host window
 * handle in its constructor and also uses the host window as its owner in Show. Errors are shown
 * in a message box, and the command still reports Succeeded.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Windows.Forms;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.Underprop;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorRoofUnderpropCreate : ExternalCommand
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
                // Processes pending Windows messages after the view switch and before the form is
                // created.
                Application.DoEvents();
                new PlaneUnderpropForm(this.winImpl.Handle).Show(this.winImpl);
            }
            catch (Exception exception)
            {
                MessageShow.Show(exception);
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }
    }
}
