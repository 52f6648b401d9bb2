/*
 * Opens the beileng creation form as a modeless window and returns at once, so the form keeps
 * running after the command has finished.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.FormworkBuild.BeilengManage;

namespace ZENTANOR.FormworkBuild
{
    /// <summary>
    /// The form is modeless and owned by winImpl, so the command returns Succeeded while the form
    /// stays open.
    /// </summary>
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorTestBeileng : ExternalCommand
    {
        #region Overrides of IExternalCommand
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Cancelled;
            }
            try
            {
                // Show returns without waiting for the form to close, so this catch only covers
                // building and showing the form. Errors raised later in the form's own handlers
                // happen after Execute has returned and never reach it.
                CreateBeilengForm form = new CreateBeilengForm(false);
                form.Show(winImpl);
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
        }
        #endregion
    }
}
