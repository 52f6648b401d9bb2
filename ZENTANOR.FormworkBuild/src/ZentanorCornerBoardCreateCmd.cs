/*
 * Entry command for one corner board variant. It uses the same CornerBoardXCreateBus as the
 * CornerBoardX command, and the two commands differ only in which creation method they call. Under
 * manual transaction mode, any model change must happen in transactions opened by that method.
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
    /// Calls CreateCornerBoard on CornerBoardXCreateBus. A failing base.Execute returns Cancelled,
    /// and an exception returns Failed with its message and stack trace.
    /// </summary>
    [Transaction(TransactionMode.Manual),
    Regeneration(RegenerationOption.Manual)]
    public class ZentanorCornerBoardCreateCmd : ExternalCommand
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
                // A new bus is built on each run from the inherited wrapper, which is read only
                // after base.Execute has passed.
                CornerBoardXCreateBus buss = new CornerBoardXCreateBus(wrapper);
                buss.CreateCornerBoard();
                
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
