/*
 * Revit command that opens the schedule list window as a modal dialog owned by winImpl.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptToRevit.Forms;

namespace ZENTANOR.T3ptToRevit
{
    /// <summary>
    /// 实况工作台
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorViewSchedule : ExternalCommand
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
                ViewScheduleList workdesktop = new ViewScheduleList(); // 实例化窗体。
                // ShowDialog blocks until the window closes, so the command returns only after
                // that.
                workdesktop.ShowDialog(winImpl);
            }
            catch (Exception er)
            {
                // The error text and stack trace go into message, which Revit shows to the user
                // when Failed is returned.
                message = er.Message + " " + er.StackTrace;
                return Result.Failed;
            }
            return Result.Succeeded;
        }

    }
   
   
}
