/*
 * Revit command that runs a DCP import in two stages. Execute switches to a 3D view, registers the
 * import, cancel and angle observers once, clears old post data, starts the import menu and then
 * polls with a timer. The timer handler stops polling on cancel. When the import observer reports
 * a finished run with the matching product mark, the handler runs ImportT3PTEntity.ExecuteDCP
 * through ExecuteManage.ExecuteCommand.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.Observer;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// DCP接口导入
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorImportDCPData : ExternalCommand
    {
        /// <summary>
        /// Each command instance owns its timer, and timer_Tick reads this field to stop polling.
        /// </summary>
        private System.Windows.Forms.Timer timer = null;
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
                // If a 3D view cannot be set, the command ends as Cancelled before anything is
                // loaded or cleared.
                bool isSet = wrapper.Doc.Set3DView();
                if (!isSet)
                {
                    return Result.Cancelled;
                }
                if (ExecuteManage.ImportServer == null)
                {
                    ExecuteManage.ImportServer = new ReturnTraceImport();
                }
                if (ExecuteManage.ImportCancelServer == null)
                {
                    ExecuteManage.ImportCancelServer = new ReturnTraceImportCancel();
                }  
                if (ExecuteManage.returnAngle==null)
                {
                    ExecuteManage.returnAngle=new ReturnAngle(wrapper);
                }
                RAxOfcepProxy.LoadDCP(AppBaseInfo.AppRunPath);
                // Post data is cleared only when some is present, so a new import does not start
                // on top of earlier results.
                if (!RClrOfcep_Db_Post.IsEmpty())
	            {
                    RAxOfcepProxy.ClearAll();
	            }
                RClrOfcep_UPI.UI_Progress_Init();
                // The product mark "ZentanorDCP" here must match the mark checked in timer_Tick,
                // or the import never starts.
                RClrOfcep_UPI_Menu.Import("", "ZentanorDCP",0);
                timer = new System.Windows.Forms.Timer();
                // Polling every 2000 ms means the model build can start up to about two seconds
                // after the import finishes.
                timer.Interval = 2000;
                timer.Start();
                timer.Tick += new EventHandler(timer_Tick);            
            }
            catch (Exception er)
            {
                er.Show();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
        void timer_Tick(object sender, EventArgs e)
        {
            if (ExecuteManage.ImportCancelServer.IsStop)
            {
                timer.Stop();
                // The stop flag is reset so the next import is not stopped on its first tick.
                ExecuteManage.ImportCancelServer.IsStop = false;
            }
            if (ExecuteManage.ImportServer.IsRun)
            {
                if (ExecuteManage.ImportServer.importFilish != null)
                {
                    if (ExecuteManage.ImportServer.importFilish.mProudctMark.Equals("ZentanorDCP"))//开始导入
                    {
                        timer.Stop();
                        // IsRun is cleared and the timer stopped before the build runs, so a later
                        // tick cannot start the same build a second time.
                        ExecuteManage.ImportServer.IsRun = false;
                        ExecuteManage.ExecuteCommandHandler handler = () =>
                        {
                            ImportT3PTEntity importT3PT = new ImportT3PTEntity(wrapper);
                            return importT3PT.ExecuteDCP();
                        };
                        ExecuteManage.ExecuteCommand(handler);
                    }
                }
            }
        }

        
    }
   
}
