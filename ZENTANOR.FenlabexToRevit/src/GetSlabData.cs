/*
 * Reads slab rebar details from the model level by level and stores them in
 * ProjectDeal.DtSlabRebar. It requires ProjectDeal.DtSlabGeneral, and cancels with a prompt when
 * that is null. Level numbers come from BeamGeneralInfo.sFloorNums. For each level, its Floor
 * elements give a standard DataTable and a map keyed by standard number. Each standard's first
 * matching floor is paired with its rebars from SlabInfo.GetFloorRebar. SlabInfo.GetDataTable then
 * appends every pair to one shared table. Finally the per-level tables go to the left window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.FenlabexToRevit.Beam;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.FenlabexToRevit.Slab;
using ZENTANOR.EvlaTo;
using static ZENTANOR.FenlabexToRevit.LeftWindow;

namespace ZENTANOR.FenlabexToRevit
{
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class GetSlabData : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message,
           ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (ProjectDeal.DtSlabGeneral == null)
            {
                ZENTANOR.DotNetDll.MessageShowBase.Infomation("请先获取板的总体信息！");
                return Result.Cancelled;
            }
            var table = new List<DataTable>();
            var tableName = new List<string>();
            //计算总层数
            var beamGen = new Beam.BeamGeneralInfo(wrapper);
            var floorsNo = beamGen.sFloorNums;

            var gen = new SlabStandardInfo(wrapper);

            //过滤板钢筋
            var allslabRebars = wrapper.Doc.FilterElements(BuiltInCategory.OST_DetailComponents, false).FindAll(p => p.GetFamilySymbol()!= null);
            // Keeps a component when its symbol name contains 板正筋 or 板负筋; a name holding neither
            // is removed.
            allslabRebars.RemoveAll(p => !p.GetFamilySymbol().Name.Contains("板正筋") && !p.GetFamilySymbol().Name.Contains("板负筋"));

            // One table is filled across all levels, so rows accumulate rather than being reset
            // per level.
            var slabRebarTb = ProjTableDef.MakeSlabRebarTb();
            var baseFun = new BeamRebarBase();
            foreach (var i in floorsNo)
            {
                var floors = wrapper.Doc.FilterElements<Floor>().FindAll(p => p.GetDcpLevel().FloorNo == i);
                // Added before the skip checks, so the list holds one table per level number, in
                // floorsNo order, even for levels with no rebar.
                table.Add(gen.GetStandardDataTable(i, floors));
                var FloorIdsGenInfo = gen.GetStandardInfo(i, floors);

                if (FloorIdsGenInfo == null) continue;
                
                IDictionary<Floor, List<Element>> FloorRebarIds = new Dictionary<Floor, List<Element>>();
                //根据楼层获取钢筋
                var rebars = allslabRebars.FindAll(p => p.GetElementData<int>(DataEnum.Floor_LayerNumber) == i);
                if (rebars.Count == 0) continue;
                var info = new SlabInfo(wrapper);
                
                foreach (var key in FloorIdsGenInfo.Keys)
                {
                    // Find takes the first floor carrying this standard number, so one floor
                    // stands for all floors sharing that standard.
                    var floor = floors.Find(p => p.GetElementData<int>(DataEnum.StandardNumber) == key);

                    var floorRebars = info.GetFloorRebar(floor, i, rebars);

                    FloorRebarIds.Add(floor, floorRebars);
                }

                // A new dictionary per level, shared by every GetDataTable call on that level.
                Dictionary<string, string> lineStyleDic = new Dictionary<string, string>();

                // Progress steps equal the number of standards on the level, one per GetDataTable
                // call.
                baseFun.NewProgressForm(FloorRebarIds.Count, "正在获取" + i + "层板配筋信息，请稍候...");
                foreach (var keys in FloorRebarIds)
                {
                    info.GetDataTable(i, keys.Key, keys.Value, slabRebarTb, lineStyleDic);
                    baseFun.m_ProgressForm.UpdateProgressBar();
                }
                baseFun.m_ProgressForm.CloseForm();
            }
            ProjectDeal.DtSlabRebar = slabRebarTb;
            Window.DealSlabStandardData(floorsNo, wrapper, table);
            TaskDialog.Show("板算量", "板配筋信息读取成功！");
            return Result.Succeeded;
        }
    }
}
