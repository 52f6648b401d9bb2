/*
 * Builds a drafting view of column detail drawings through ColumnDetailSheet inside one
 * transaction, then makes that view active once the transaction is committed.
 */
#region Namespace

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit.Column;

#endregion

namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// 生成所有柱大样图
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class ColumnDetailSheetCommand : ExternalCommand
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
                    ColumnDetailSheet columnSheet = new ColumnDetailSheet(wrapper);
                    ViewDrafting view = columnSheet.ViewDrafting();
                    // Committing first puts the new view in the document before the UI switches to
                    // it. The switch is skipped if no view came back or no view is active.
                    trans.Commit();
                    if (view != null && wrapper.UIDoc.ActiveView != null)
                        wrapper.UIDoc.ActiveView = view;
                }
                catch (Exception dbgEx)
                {
                    // The exception text is written to the console with a DBG prefix before the
                    // rollback.
                    System.Console.WriteLine("DBG " + dbgEx); trans.RollBack();
                    return Result.Cancelled;
                }

            }

            return Result.Succeeded;
        }
        #endregion
    }
}
