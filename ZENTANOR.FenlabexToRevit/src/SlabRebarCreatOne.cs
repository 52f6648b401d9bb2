/*
 * Command that creates slab rebar for floors the user picks. Data comes from
 * ProjectDeal.SlabRebarList, filled by a quantity calculation that must run first. It also
 * requires at least one RebarBarType in the document. The type list is stored in
 * Globals.RebarBarTypeList before any rebar is made. Each pick event goes to select_DoDealElement.
 * For every picked floor, that handler splits the matching list entries into 正筋 and 负筋. It passes
 * each non-empty group to a new SlabRebarCreat. 负筋 creation also gets the listXYZ field, so it
 * persists across floors and picks.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo;
using ZENTANOR.FenlabexToRevit.Slab;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.FenlabexToRevit
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    public class SlabRebarCreatOne : ExternalCommand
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
                MessageShowBase.Infomation("未计算板工程量！");
                // This check returns Cancelled, whereas the missing bar-type check below returns
                // Failed.
                return Result.Cancelled;
            }

            Globals.RebarBarTypeList = wrapper.Doc.FilterElements<RebarBarType>();
            if (Globals.RebarBarTypeList.Count == 0)
            {
                MessageShow.Show("请先载入所有钢筋形状族！");
                return Result.Failed;
            }

            var select = new ElementSelect(SelectionFilters.Floor, "板");
            select.Show(winImpl);
            select.DoDealElement += new SendElementDeal(select_DoDealElement);            
            return Result.Succeeded;
        }

        /// <summary>
        /// Lives on the command instance, so whatever CreatRebar1 puts here carries over between
        /// floors and between selection events.
        /// </summary>
        private List<List<XYZ>> listXYZ = new List<List<XYZ>>();

        private void select_DoDealElement(ElementSelectEventArgs e)
        {
            var ele = e.SelectElement;
            if (ele != null)
            {
                try
                {

                    var slabRebarList = ProjectDeal.SlabRebarList;

                    foreach (var item in ele)
                    {
                        var posRebarList = new List<RebarData>();
                        var negRebarList = new List<RebarData>();
                        var i = item.GetElementData<int>(DataEnum.StandardNumber);
                        // Tag example: standard number 3 gives "(LB3)", which matches a RefBoard
                        // containing "(LB3)" but not "(LB31)", thanks to the closing bracket.
                        var str = "(LB" + i.ToString() + ")";
                        var dcpLevel = item.GetDcpLevel();
                        if (!string.IsNullOrEmpty(i.ToString()))
                        {
                            if (slabRebarList.Count > 0)
                            {
                                // An entry must match the division text, the floor's level number
                                // and the tag; both lists use the same level and tag.
                                posRebarList.AddRange(slabRebarList.FindAll(p => p.RebarDivision == "正筋" && p.StructFloor == dcpLevel.FloorNo && p.RefBoard.Contains(str)));
                                negRebarList.AddRange(slabRebarList.FindAll(p => p.RebarDivision == "负筋" && p.StructFloor == dcpLevel.FloorNo && p.RefBoard.Contains(str)));
                            }
                        }

                        // One creator per floor; positive rebar goes to CreatRebar, negative to
                        // CreatRebar1.
                        var cf = new SlabRebarCreat(wrapper);
                        if(posRebarList.Count > 0) cf.CreatRebar(item, posRebarList);
                        if(negRebarList.Count > 0) cf.CreatRebar1(item, negRebarList, this.listXYZ);

                    }
                }
                catch (Exception ex)
                {
                    // The try wraps the whole loop, so an error on one floor also skips the rest
                    // of that selection.
                    MessageShow.Show(ex);
                }
            }
        }
    }
}
