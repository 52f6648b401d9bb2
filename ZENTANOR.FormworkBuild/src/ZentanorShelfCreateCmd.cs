/*
 * Hands the command's wrapper to ShelfCreateBus and runs CreateShelf, returning Cancelled if the
 * base setup fails and Failed, with the exception text and stack trace, if CreateShelf throws.
 */
using System;
using Autodesk.Revit.Attributes;
using ZENTANOR.FormworkBuild.PartManage;
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace ZENTANOR.FormworkBuild
{
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorShelfCreateCmd : ExternalCommand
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
                ShelfCreateBus buss = new ShelfCreateBus(wrapper);
                // This command opens no transaction or dialog of its own; those are left to
                // CreateShelf.
                buss.CreateShelf();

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
