/*
 * Revit command that loads Ofcep with the active document's T3PT data and calls
 * RClrOfcep_UPI_Menu.Audit_ViewAuditBantch with a selection map. Base cancellation returns early.
 * An exception is shown and becomes Failed.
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
using System.Collections.Generic;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Audit_ViewAuditBantch : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                // The map starts empty each run, and nothing reads it again after the call
                // returns.
                Dictionary<string, string> select = new Dictionary<string, string>();
                RClrOfcep_UPI_Menu.Audit_ViewAuditBantch(select);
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
