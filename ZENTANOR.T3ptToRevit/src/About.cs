/*
 * Revit command that forwards to RClrOfcep_UPI_Menu.About. It runs the shared base check, then
 * loads Ofcep with the T3PT data read from the active document, then makes the menu call. Any
 * exception is shown through MessageShow and reported to Revit as Failed.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class About : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The loop body returns on its first pass, so this is a single check. A Cancelled
            // result from the base Execute ends the command before wrapper is used.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                RClrOfcep_UPI_Menu.About();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
