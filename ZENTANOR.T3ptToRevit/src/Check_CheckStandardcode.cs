/*
 * Revit command that loads Ofcep with the T3PT data stored in the active document and then calls
 * RClrOfcep_UPI_Menu.Check_CheckStandardcode. A Cancelled base check ends it early. An exception
 * is shown to the user and returned as Failed.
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
    public class Check_CheckStandardcode : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The loop returns on its first pass, so it only acts as an early exit when the base
            // Execute returns Cancelled.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                RClrOfcep_UPI_Menu.Check_CheckStandardcode();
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
