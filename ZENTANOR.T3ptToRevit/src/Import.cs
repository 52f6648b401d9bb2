/*
 * Revit command that starts a model import and finishes it later from a timer. Execute checks for
 * a 3D view, creates the shared ExecuteManage observers on first use and loads Ofcep without
 * document data. It clears existing post data, initialises progress, starts
 * RClrOfcep_UPI_Menu.Import with the mark T3PT and then polls every two seconds. The import is
 * finished only when the ImportServer observer reports a finished result carrying that same mark.
 */
using System;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.T3PT.DrawPlane;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;
using ZENTANOR.T3ptToRevit.T3PT.Observer;


namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    //BIMT3Pt模型导入
    public class Import : ExternalCommand
    {
        /// <summary>
        /// Held in a field so that timer_Tick can stop the same Timer that Execute started.
        /// </summary>
        private Timer timer;
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                bool isDraw = wrapper.Doc.Set3DView();
                if (isDraw == false)
                {
                    return Result.Cancelled;
                }

                // These ExecuteManage fields are static and created only while null, so later runs
                // reuse them. ReturnAngle keeps the instance built with the wrapper of the first
                // run.
                if (ExecuteManage.ImportServer == null)
                {
                    ExecuteManage.ImportServer = new ReturnTraceImport();
                }
                if (ExecuteManage.ImportCancelServer == null)
                {
                    ExecuteManage.ImportCancelServer = new ReturnTraceImportCancel();
                }
                if (ExecuteManage.returnAngle == null)
                {
                    ExecuteManage.returnAngle = new ReturnAngle(wrapper);
                }
                // Unlike the other commands, this one passes null instead of the T3PT data stored
                // in the document.
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath,null);

                // Existing post data is cleared only when RClrOfcep_Db_Post reports it is not
                // empty.
                if (!RClrOfcep_Db_Post.IsEmpty())
                {
                    RAxOfcepProxy.ClearAll();
                }

                RClrOfcep_UPI.UI_Progress_Init();
                RClrOfcep_UPI_Menu.Import("", "T3PT", 0);

                // The interval is 2000 ms. A Windows Forms timer raises Tick on the UI thread, so
                // subscribing right after Start still comes before the first tick.
                timer = new Timer();
                timer.Interval = 2000;
                timer.Start();
                timer.Tick += timer_Tick;
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // When cancellation is flagged, the timer stops and the flag is reset for the next
            // run. The method does not return here, so the finish check below still runs in this
            // tick.
            if (ExecuteManage.ImportCancelServer.IsStop)
            {
                timer.Stop();
                ExecuteManage.ImportCancelServer.IsStop = false;
            }
            string strMark = "T3PT";
            // All three conditions must hold: the server is running, a finished result exists, and
            // its mProudctMark equals the T3PT mark given to Import.
            if (ExecuteManage.ImportServer.IsRun && ExecuteManage.ImportServer.importFilish != null
                && ExecuteManage.ImportServer.importFilish.mProudctMark.Equals(strMark))
            {
                timer.Stop();
                // Stopping the timer and clearing IsRun first ensure the import entity runs once
                // per finished result.
                ExecuteManage.ImportServer.IsRun = false;

                // The import work is wrapped in a delegate and handed to
                // ExecuteManage.ExecuteCommand instead of running inside the tick handler.
                ExecuteManage.ExecuteCommandHandler function = delegate()
                {
                    ImportT3PTEntity entity = new ImportT3PTEntity(wrapper);
                    return entity.Execute(strMark);
                };
                ExecuteManage.ExecuteCommand(function);
            }
        }
    }
}
