/*
 * Creates slab rebar for every Floor in the document in one pass, using the same rules as the
 * single-pick command. ProjectDeal.SlabRebarList must exist, and at least one RebarBarType must be
 * loaded into Globals.RebarBarTypeList. Each floor's standard number gives a "(LB n)" tag. Entries
 * matching the level and tag are split into 正筋 and 负筋. Each non-empty group goes to the
 * corresponding SlabRebarCreat method.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.EvlaTo;
using ZENTANOR.FenlabexToRevit.Beam;
using ZENTANOR.FenlabexToRevit.Slab;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.FenlabexToRevit
{
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class SlabRebarCreate : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message,
            ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (ProjectDeal.SlabRebarList == null)
            {
                MessageShow.Show("未计算板工程量！");
                return Result.Failed;
            }

            Globals.RebarBarTypeList = wrapper.Doc.FilterElements<RebarBarType>();
            if (Globals.RebarBarTypeList.Count == 0)
            {
                MessageShow.Show("请先载入所有钢筋形状族！");
                return Result.Failed;
            }

            var slabRebarList = ProjectDeal.SlabRebarList;

            var allslabs = wrapper.Doc.FilterElements<Floor>();

            // One point list for the whole run, handed to every CreatRebar1 call, so data from
            // earlier floors is visible to later ones.
            var AllRebarPt = new List<List<XYZ>>();

            var fun = new BeamRebarBase();
            // Step count equals the floor count; the bar advances once per floor, whether or not
            // it gets rebar.
            fun.NewProgressForm(allslabs.Count, "正在生成板钢筋，请稍候...");
            foreach (var item in allslabs)
            {

                var posRebarList = new List<RebarData>();
                var negRebarList = new List<RebarData>();
                var i = item.GetElementData<int>(DataEnum.StandardNumber);
                // Example: standard number 12 gives "(LB12)", matched by substring against each
                // entry's RefBoard.
                var str = "(LB" + i.ToString() + ")";
                var dcpLevel = item.GetDcpLevel();
                if(!string.IsNullOrEmpty(i.ToString()))
                {
                    if (slabRebarList.Count > 0)
                    {
                        // Positive entries must be 正筋 on this floor's level with the tag; the next
                        // line applies the same test for 负筋.
                        posRebarList.AddRange(slabRebarList.FindAll(p => p.RebarDivision == "正筋" && p.StructFloor == dcpLevel.FloorNo && p.RefBoard.Contains(str)));
                        negRebarList.AddRange(slabRebarList.FindAll(p => p.RebarDivision == "负筋" && p.StructFloor == dcpLevel.FloorNo && p.RefBoard.Contains(str)));
                    }
                }

                var cf = new SlabRebarCreat(wrapper);
                if(posRebarList.Count > 0) cf.CreatRebar(item, posRebarList);
                var cf1 = new SlabRebarCreat(wrapper);
                // Negative rebar is created through cf, the same creator used for the positive
                // rebar above.
                if (negRebarList.Count > 0) cf.CreatRebar1(item, negRebarList, AllRebarPt);
                fun.m_ProgressForm.UpdateProgressBar();
            }
            fun.m_ProgressForm.CloseForm();
            TaskDialog.Show("板算量", "板钢筋生成完成！");
            return Result.Succeeded;
        }
    }
}
