/*
 * Revit command that prepares the shared trace observers, switches to a 3D view, loads Ofcep with
 * the document's T3PT data and calls RClrOfcep_UPI_Menu.Audit_Dlg_AuditResult. The observers live
 * in static ExecuteManage fields, so every command that reads them shares the instances created
 * here.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.Observer;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Audit_Dlg_AuditResult : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // Each observer is created only when its static field is still null, so only the
                // first run builds it, with that run's wrapper, and later runs reuse it.
                if (ExecuteManage.TraceFigure == null)
                {
                    ExecuteManage.TraceFigure = new ReturnTraceFigure2D(wrapper);
                }
                if (ExecuteManage.TraceView == null)
                {
                    ExecuteManage.TraceView = new ReturnTraceView3D(wrapper);
                }
                // The bool from Set3DView is ignored here, so unlike File_Open and Import this
                // command continues even when it returns false.
                wrapper.Doc.Set3DView();

                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                // A new, empty SortedDictionary is passed on every call.
                RClrOfcep_UPI_Menu.Audit_Dlg_AuditResult(new SortedDictionary<int, int>());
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
