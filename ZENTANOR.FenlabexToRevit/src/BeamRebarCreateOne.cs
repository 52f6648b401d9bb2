/*
 * Creates beam reinforcement only for beams the user picks. It runs the same creation sequence as
 * the whole-project command, but on a filtered part of ProjectDeal.BeamRebarList. Execute checks
 * for the beam quantity table and for rebar bar types, then opens a beam selection window and
 * subscribes to its DoDealElement event. The creation work happens in select_DoDealElement, not in
 * Execute. Each picked beam is matched to rebar records by its trimmed beam number and its floor
 * number.
 */
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.EvlaTo;
using ZENTANOR.FenlabexToRevit.Beam;

namespace ZENTANOR.FenlabexToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class BeamRebarCreateOne : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
               return Result.Cancelled;
            }


            if (ProjectDeal.DtBeamProject == null)
            {
                MessageShow.Show("未计算梁工程量！");
                return Result.Failed;
            }

            Globals.RebarBarTypeList =wrapper.Doc.FilterElements<RebarBarType>(null);
            if (Globals.RebarBarTypeList.Count == 0)
            {
                MessageShow.Show("请先载入所有钢筋形状族！");
                return Result.Failed;
            }
            //拾取单个梁钢筋创建
            var frm = new ElementSelect(SelectionFilters.Beam,"梁");
            // Execute returns Succeeded right after subscribing. Creation runs only when the
            // window raises DoDealElement after this subscription.
            frm.Show(winImpl);
            frm.DoDealElement += select_DoDealElement;
            return Result.Succeeded;
        }

        /// <summary>
        /// Collects the rebar records of all selected beams and, if any match, runs the full
        /// creation sequence on that list alone. Any exception from matching or creation is caught
        /// and shown to the user instead of being passed on.
        /// </summary>
        private void select_DoDealElement(ElementSelectEventArgs e)
        {
            var beamElementIdList = e.SelectElement;
            if(beamElementIdList!=null)
            {
                //未筛选楼层
                try
                {
                    List<RebarData> list = new List<RebarData>();
                    var rebarList = ProjectDeal.BeamRebarList;
                    foreach (var element in beamElementIdList)
                    {
                        // The as-cast gives null for an element that is not a FamilyInstance, and
                        // a null or empty beam number skips the element.
                        string str = BeamDataWrap.GetBeamNo(element as FamilyInstance);
                        var dcpLevel = DcpDataWrap.GetDcpLevel(element);
                        if (!string.IsNullOrEmpty(str))
                        {
                            // Everything from the first '&' onward is dropped, so "A1&B" is
                            // matched as "A1".
                            int nPos = str.IndexOf("&");
                            if (nPos != -1)
                            {
                                str = str.Substring(0, nPos);
                            }
                            // A record matches only when SerialNo equals the trimmed number and
                            // StandardFloor equals the element's floor number. Two selected beams
                            // with the same number and floor add the same records twice.
                            list.AddRange(rebarList.FindAll(p =>str.Equals(p.SerialNo)&&p.StandardFloor == dcpLevel.FloorNo));
                        }
                    }
                    // If nothing matched, no creators are built and no message is shown.
                    if (list.Count > 0)
                    {
                        var beamCreate = new BeamRebarManage(list);
                        beamCreate.CreateBeamThroughRebar();
                        beamCreate.CreateBeamSeatUpRebar();
                        beamCreate.CreateBeamDownRebar();
                        var shelf = new ShelfRebar(wrapper, list);
                        shelf.CreatShelfRebar();
                        shelf.CreatWaistRebar();
                        var hoop = new BeamHoopCreate(wrapper, list, ProjectDeal.DtBeamProject, ProjectDeal.DtBeam);
                        hoop.Execute("HoopRebar");
                        hoop.Execute("DragRebar");
                        MessageShow.Show("梁钢筋创建成功");
                    }
                }
                catch (System.Exception ex)
                {
                    MessageShow.Show(ex);
                }
            }
        }
    }
}
