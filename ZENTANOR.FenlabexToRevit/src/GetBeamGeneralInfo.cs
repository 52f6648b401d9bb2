/*
 * Reads beam general information. It first checks that the project is recognized, then runs the
 * beam note step, loads the general data, and shows ProjectDeal.DtBeamGeneral in the left window.
 * An unrecognized project stops with Failed before any beam work.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.EvlaTo;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class GetBeamGeneralInfo : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }

            // When InitDcpData returns false, nothing beam-related runs.
            if(!ZENTANOR.RevitBaseDll.BIMData.DcpDataWrap.InitDcpData())
            {
                MessageShow.Show("无法识别的项目！");
                return Result.Failed;
            }
            // BeamNoteRectity runs before GetBeamGeneralData. The window then shows DtBeamGeneral
            // as it stands after that call.
            var noteRec = new Beam.BeamNoteRectity(wrapper);
            noteRec.Execute();
            Beam.BeamGeneralInfo.GetBeamGeneralData();
            LeftWindow.Window.DealBeamGeneralData(ProjectDeal.DtBeamGeneral);
        
           
            TaskDialog.Show("梁算量", "梁总体信息读取成功！");

            return Result.Succeeded;
        }
    }
}
