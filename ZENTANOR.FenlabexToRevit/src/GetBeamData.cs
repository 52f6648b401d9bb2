/*
 * Loads beam reinforcement annotation data for each floor in the beam general information. From
 * it, builds the combined beam table in ProjectDeal.DtBeam and passes the per-floor tables to the
 * left window. It needs ProjectDeal.DtBeamGeneral, and its output is the table BeamProjectCount
 * checks for.
 */
using System.Collections.Generic;
using System.Data;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.FenlabexToRevit.Beam;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class GetBeamData:ExternalCommand
    {
 
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }

            if (ProjectDeal.DtBeamGeneral==null)
            {
                MessageShowBase.Infomation("请先获取梁的总体信息！");
                return Result.Cancelled;
            }
            //获取楼层
            var beamGeneral = new BeamGeneralInfo(wrapper);
            var floorFilter = beamGeneral.sFloorNums;
            var lstTable = new List<string>();
            var lstStdTable = new List<DataTable>();
            //获取梁标注数据
            var standardData = new BeamStandardInfo(wrapper);
            // dictStd and lstTable grow together, one entry per key per floor, named key-floor.
            // For example, key "A" on floor 3 becomes "A-3".
            var dictStd = new Dictionary<string, int>();
            BeamRebarBase beamStandardValue = new BeamRebarBase();
            foreach (var floorNum in floorFilter)
            {
                var dict = standardData.GetStandardInfo(floorNum);
                // A floor with no annotation data adds neither names nor a per-floor table.
                if (dict==null)
                {
                    continue;
                }
                foreach (var key in dict.Keys)
                {
                  // Dictionary.Add throws if the same composite name is produced twice, for
                  // example when a floor number appears twice in the floor list.
                  dictStd.Add(key+"-"+floorNum, dict[key]);
                  lstTable.Add(key + "-" + floorNum);
                }
                // lstStdTable keeps one table per floor that had data, in floor-list order.
                lstStdTable.Add(standardData.GetStandardDataTable(floorNum));
            }
            //datatable
            var beamMany = new BeamInfo(wrapper);
            // The combined table is built from the composite names and their values. The cast
            // requires GetTable to return a DataTable.
            ProjectDeal.DtBeam = (DataTable)beamMany.GetTable(lstTable, dictStd);
            //展示页面
            LeftWindow.Window.DealBeamStandardData(floorFilter, wrapper, lstStdTable);
            TaskDialog.Show("梁算量", "梁配筋信息读取成功！");
            return Result.Succeeded;
        }
     
    }
}
