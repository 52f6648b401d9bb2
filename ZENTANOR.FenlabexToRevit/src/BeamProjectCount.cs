/*
 * Computes beam quantities from the beam reinforcement table loaded earlier and publishes the
 * resulting rebar list through ProjectDeal. The beam rebar-creation commands then read that list
 * as their input. It will not run until ProjectDeal.DtBeam has been set, which GetBeamData does.
 */
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using ZENTANOR.FenlabexToRevit.Beam;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class BeamProjectCount:ExternalCommand
    {

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The loop body always returns, so this runs at most once: a cancelled base setup
            // cancels the whole command.
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }

            // A missing table returns Cancelled rather than Failed, and the user is asked to load
            // the beam reinforcement data first.
            if (ProjectDeal.DtBeam == null)
            {
                MessageShowBase.Infomation("请先获取梁的配筋数据！");
                return Result.Cancelled; 
            }

            var beamRebar= new PribeVo.BeamRebar();
            beamRebar.BeamProjectCount();
            // BeamRebarCreate and BeamRebarCreateOne take ProjectDeal.BeamRebarList as their
            // input.
            ProjectDeal.BeamRebarList = beamRebar.BeamRebarList;
            LeftWindow.Window.SetBeamMenuContext();
            TaskDialog.Show("梁算量", "梁工程量计算完成！");
            return Result.Succeeded;
        }
    }
}
