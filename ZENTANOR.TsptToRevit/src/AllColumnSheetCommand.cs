/*
 * Builds a column schedule for every structural column in the document. Columns are collected,
 * reduced to one per number, sequence and floor, and turned into ColumnInfo objects. ColumnSheet
 * then builds a view from them, and that view is opened. All edits run in one transaction, which
 * is committed only when the column list is not empty and is rolled back on any exception.
 */
#region Namespace

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit.Column;

#endregion

namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// 生成所有柱表
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class AllColumnSheetCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, @"createAllSheet"))
            {
                trans.Start();
                try
                {
                    ElementCategoryFilter fec = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
                    List<FamilyInstance> allCol = wrapper.Doc.FilterElements<FamilyInstance>(fec);
                    // The grouping key joins the 柱编号 and 柱序号 parameters and the floor number with
                    // dashes. For example, KZ1, 2 and floor 3 give KZ1-2-3, and only the first
                    // instance with each key becomes a ColumnInfo.
                    List<ColumnInfo> cis =
                        (from f in allCol
                            group f by f.GetParameterString("柱编号") + "-" + f.GetParameterString("柱序号") + "-" + f.GetDcpLevel().FloorNo
                            into t
                            select new ColumnInfo(t.FirstOrDefault())).ToList();
                    if (!cis.Any())
                    {
                        // With no columns the transaction is left uncommitted, and the using block
                        // disposes it.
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
