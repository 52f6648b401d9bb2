/*
 * Goes to a plan view of the Viewplan kind, then opens the underprop form, passing the host window
 * handle to its constructor and the host window to Show. A failed base setup or view switch
 * returns Failed. Form errors are shown in a message box, and the command still returns Succeeded.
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
    public class ZentanorUnderpropCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            if (!ViewExtend.GoToPlanView(base.wrapper.Doc, ViewSelect.ShowViewEnum.Viewplan))
            {
                return Result.Failed;
            }
            try
            {
                // Processes pending Windows messages after the view switch and before the form is
                // constructed.
                Application.DoEvents();
                new UnderpropForm(this.winImpl.Handle).Show(this.winImpl);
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
