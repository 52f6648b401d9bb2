/*
 * Opens the BaseSetUp dialog modally as a Revit command, returning Cancelled when the base setup
 * fails and Failed, with the exception text and stack trace, if an exception escapes.
 */
using System;
using Autodesk.Revit.Attributes;
using ZENTANOR.FormworkBuild.BaseSetUp;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FormworkBuild
{
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorBaseSetUp : ExternalCommand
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
                BaseSetUp.BaseSetUp form = new BaseSetUp.BaseSetUp();
                // The dialog result is not read, so closing the form any way ends with Succeeded.
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        #endregion
    }
}
