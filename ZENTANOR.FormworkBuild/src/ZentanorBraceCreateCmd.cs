/*
 * Entry command for brace placement, which passes the inherited wrapper to BraceCreateBus after
 * the base setup has run. Because CreateBrace repeats its own dialog and opens one transaction per
 * batch, this command opens no transaction itself.
 */
using System;
using Autodesk.Revit.Attributes;
using ZENTANOR.FormworkBuild.PartManage;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ZENTANOR.FormworkBuild
{
    /// <summary>
    /// Runs brace placement, which loops over its own dialog. A failing base.Execute gives
    /// Cancelled, and exceptions return Failed with details.
    /// </summary>
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorBraceCreateCmd : ExternalCommand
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
                // CreateBrace catches and rolls back errors inside each batch, so this catch only
                // sees exceptions raised outside that inner try, such as while building the dialog
                // or loading the brace families.
                BraceCreateBus buss = new BraceCreateBus(wrapper);
                buss.CreateBrace();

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
