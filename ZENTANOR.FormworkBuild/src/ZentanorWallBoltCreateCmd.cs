/*
 * Entry command for wall bolt placement, which hands the inherited wrapper to WallBoltCreateBus
 * and waits for CreateWallBolt to finish before reporting a result. Manual transaction mode leaves
 * all transaction handling to that method.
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
    /// Runs wall bolt placement. A failing base.Execute returns Cancelled, and any exception
    /// returns Failed with its message and stack trace.
    /// </summary>
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallBoltCreateCmd : ExternalCommand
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
                WallBoltCreateBus buss = new WallBoltCreateBus(wrapper);
                buss.CreateWallBolt();

            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
            // Succeeded means only that CreateWallBolt returned without throwing, not that any
            // bolts were placed.
            return Result.Succeeded;
        }
        #endregion
    }
}
