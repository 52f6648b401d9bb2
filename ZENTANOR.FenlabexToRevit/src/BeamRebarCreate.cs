/*
 * Creates beam reinforcement in the active document for every record in ProjectDeal.BeamRebarList.
 * It first checks that the beam quantity table exists and that the document has rebar bar types.
 * The bars are then created in the order the calls are written: BeamRebarManage's three bar
 * groups, then shelf and waist bars, then hoop and drag bars.
 */
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.FenlabexToRevit.Beam;
 

namespace ZENTANOR.FenlabexToRevit
{
    /// <summary>
    /// 梁钢筋创建入口
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class BeamRebarCreate : ExternalCommand
    {
        /// <summary>
        /// 执行创建钢筋
        /// </summary>
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }
            // The hoop step needs ProjectDeal.DtBeamProject. Without it the command returns Failed
            // before any rebar is created.
            if (ProjectDeal.DtBeamProject == null)
            {
                MessageShow.Show("未计算梁工程量！");
                return Result.Failed;
            }

            // The bar types found in the document are cached in Globals.RebarBarTypeList. An empty
            // result means none are loaded, and creation stops.
            Globals.RebarBarTypeList = wrapper.Doc.FilterElements<RebarBarType>(null);

            if (Globals.RebarBarTypeList.Count == 0)
            {
                MessageShow.Show("请先载入所有钢筋形状族！");
                return Result.Failed;
            }
            // The same full list goes to all three creators, so every step covers every beam
            // record in the project.
            var rebarList = ProjectDeal.BeamRebarList;
            var beamCreate=new BeamRebarManage(rebarList);
            beamCreate.CreateBeamThroughRebar();
            beamCreate.CreateBeamSeatUpRebar();
            beamCreate.CreateBeamDownRebar();
            var shelf = new ShelfRebar(wrapper, rebarList);
            shelf.CreatShelfRebar();
            shelf.CreatWaistRebar();
            // Unlike the other creators, the hoop creator also receives the beam quantity table
            // and the beam reinforcement table.
            var hoop = new BeamHoopCreate(wrapper, rebarList, ProjectDeal.DtBeamProject, ProjectDeal.DtBeam);
            hoop.Execute("HoopRebar");
            hoop.Execute("DragRebar");
            MessageShow.Show("梁钢筋创建成功");
            return Result.Succeeded;
        }

    }
}
