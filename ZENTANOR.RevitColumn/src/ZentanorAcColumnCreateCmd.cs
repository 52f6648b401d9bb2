/*
 * Command that shows the column creation window with its flag set to false, once the base setup
 * succeeds and the active view can be switched to a floor plan. Any exception from building or
 * showing the window is displayed, and the command still returns Succeeded.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.FrameSection;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitColumn.STS;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 创建
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorAcColumnCreateCmd : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The loop body returns on its first pass, so it acts as a single check: a cancelled
            // base setup cancels the command.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            //转化到楼层平面视图
            bool inPlanView = wrapper.Doc.GoToPlanView();
            // If the switch to a plan view fails, the window is not shown.
            if (!inPlanView)
            {
                return Result.Cancelled;
            }
            try
            {
                CreateTypeColumn ctc = new CreateTypeColumn(false);
                ctc.Show(winImpl);
            }
            catch (Exception ex)
            {  
                ex.Show();
                return Result.Succeeded;
            }
            return Result.Succeeded ;
        }
    }
}
