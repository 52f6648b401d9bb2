/*
 * Builds a column schedule for the columns the user window-selects. It first switches to a plan
 * view and collects the selected structural columns, keeping one per number, sequence and floor.
 * The resulting ColumnInfo list goes to ColumnSheet, and the returned view is opened. It works
 * like AllColumnSheetCommand, except that the input is a user selection rather than every column
 * in the document.
 */
#region Namespace

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit.Column;

#endregion

namespace ZENTANOR.TsptToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class SelectColumnSheetCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            // If GoToPlanView reports false, the command stops before any transaction is opened,
            // so no selection is requested.
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, @"createSheet"))
            {
                trans.Start();
                try
                {
                    //选择柱集合
                    AllColumnSelectionFilter fcs = new AllColumnSelectionFilter();
                    // OfType drops any selected element that is not a FamilyInstance; it filters
                    // lazily, and its output is enumerated once, by the grouping below.
                    IEnumerable<FamilyInstance> Col = wrapper.UIApp.WindowSelectElement("请选择框选柱...", fcs).OfType<FamilyInstance>();

                    //生成柱集合，同柱编号、同柱序号、同楼层只取第一个
                    List<ColumnInfo> cis =
                        (from f in Col
                            group f by f.GetParameterString("柱编号") + "-" + f.GetParameterString("柱序号") + "-" + f.GetDcpLevel().FloorNo
                            into t
                            select new ColumnInfo(t.FirstOrDefault())).ToList();
                    if (!cis.Any())
                    {
                        // An empty selection, or one with no column instances, ends here with the
                        // transaction uncommitted.
                        return Result.Cancelled;
                    }

                    ColumnSheet columnSheet = new ColumnSheet(wrapper);
                    View view = columnSheet.CreateSheetView(cis);
                    trans.Commit();
                    if (view != null && wrapper.UIDoc.ActiveView != null)
                    {
                        wrapper.UIDoc.ActiveView = view;
                    }
                }
                catch (Exception)
                {
                    trans.RollBack();
                    return Result.Cancelled;
                }
            }

            return Result.Succeeded;
        }

        #endregion
    }
}
