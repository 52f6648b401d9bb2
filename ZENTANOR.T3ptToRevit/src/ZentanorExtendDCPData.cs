/*
 * Revit command that starts a DCP export. It makes sure the two export observers in ExecuteManage
 * exist, loads the DCP module from the application run path, then calls the export menu entry. The
 * observers are created only on the first run and are shared by later runs through the static
 * ExecuteManage slots.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit;
using ZENTANOR.T3ptToRevit.T3PT.Observer;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// DCP接口导出
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorExtendDCPData : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(
          ExternalCommandData commandData,
          ref string message,
          Autodesk.Revit.DB.ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // Both objects are created before File_Export is called, so they already exist
                // when the export runs.
                if (ExecuteManage.DcpExportDo == null)
                {
                    ExecuteManage.DcpExportDo = new ReturnDCPExportDo();
                }
                if (ExecuteManage.DcpExportDoBefore==null)
                {
                    ExecuteManage.DcpExportDoBefore = new ReturnDCPExportDoBefore();
                }
                
                RAxOfcepProxy.LoadDCP(AppBaseInfo.AppRunPath);
                // "ZentanorDCP" is the same product mark the import command uses.
                RClrOfcep_UPI_Menu.File_Export("ZentanorDCP", "", 0);
            }
            catch (Exception er)
            {
                // Errors are shown to the user through the Show extension before Failed is
                // returned.
                er.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
