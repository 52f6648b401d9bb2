/*
 * Revit command that, once the base setup succeeds, builds the window/door statistics schedule for
 * the active document through McScheduleCreation. Any exception is caught and its message is shown
 * to the user.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

using ZENTANOR.WindowDoor.Statistic.MCS;

namespace ZENTANOR.WindowDoor
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorWindowDoorStatistic : ExternalCommand
    {
        public override Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            // 继承自IExternalCommand接口的函数
            if (base.Execute(commandData, ref message, elements) == Autodesk.Revit.UI.Result.Cancelled)
                return Autodesk.Revit.UI.Result.Cancelled;
            
            // Both the normal path and the exception path return Succeeded, so Revit is never
            // given a failed result from this command.
            try
            {
                McScheduleCreation creation = new McScheduleCreation();
                // Works on the document held by the wrapper that the base Execute call set up.
                creation.Create(this.wrapper.Doc);
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex.Message);
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
