/*
 * Revit command that loads Ofcep with the active document's T3PT data and calls
 * RClrOfcep_UPI_Menu.Check_ViewCheckBantch with a selection map. Base cancellation ends it early.
 * Exceptions are shown and become Failed.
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
    public class Check_ViewCheckBantch : ExternalCommand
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
                // A fresh, empty dictionary is passed on every run, and its contents are not read
                // back after the call.
                Dictionary<string, string> select = new Dictionary<string, string>();
                RClrOfcep_UPI_Menu.Check_ViewCheckBantch(select);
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
