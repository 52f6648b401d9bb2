/*
 * Revit command that clears all data held by RAxOfcepProxy once the base command checks pass.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit
{

    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorClearAll : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(
          ExternalCommandData commandData,
          ref string message,
          Autodesk.Revit.DB.ElementSet elements)
        {
            // The loop body returns on its first pass, so this is a single check that stops the
            // command when the base Execute cancels.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                RAxOfcepProxy.ClearAll();
            }
            catch (Exception)
            {
                // Any exception is reported to Revit only as Failed, with no message set.
                return Result.Failed;
            }
            return Result.Succeeded;
        }

    }
}
