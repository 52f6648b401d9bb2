/*
 * Reads column general information once the project is recognized. Both the reading and the
 * display are left to the window's DealColumnGeneralData, which receives the command data.
 */
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using static ZENTANOR.FenlabexToRevit.LeftWindow;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class GetColumnGeneralInfo : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // When InitDcpData fails, the command returns Failed and the window is not touched.
            if(!ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.InitDcpData())
            {
                MessageShow.Show("无法识别的项目");
                return Result.Failed;
            }
            // The success message follows whenever DealColumnGeneralData returns without throwing,
            // since the call has no result to check.
            Window.DealColumnGeneralData(commandData);
            MessageShowBase.Infomation("柱总体信息读取成功！");
            return Result.Succeeded;
        }
    }
}
