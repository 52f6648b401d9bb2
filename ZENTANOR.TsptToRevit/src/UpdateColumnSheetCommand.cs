/*
 * Regenerates the column schedule when the active view is a drafting view whose name contains 柱表.
 * That view is deleted in its own committed transaction. AllColumnSheetCommand is then run with
 * the same arguments to build a new schedule for all columns. Any other active view leaves the
 * document untouched and returns Succeeded.
 */
#region Namespace
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.Extends;

#endregion

namespace ZENTANOR.TsptToRevit
{
    /// <summary>
    /// 更新柱表
    /// </summary>
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class UpdateColumnSheetCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            View view = wrapper.ActiveView;
            if (view is ViewDrafting && view.Name.IndexOf(@"柱表", System.StringComparison.Ordinal) > -1)
            {
                using (Transaction trans = new Transaction(wrapper.Doc, @"UpdateColumnSheetCommand"))
                {
                    trans.Start();
                    try
                    {

                        // Deletion is committed before regeneration starts, so if
                        // AllColumnSheetCommand then cancels or fails, the old view stays deleted.
                        wrapper.Doc.Delete(new List<ElementId>() { view.Id });
                        trans.Commit();
                    }
                    catch (System.Exception)
                    {
                        trans.RollBack();
                        return Result.Cancelled;
                    }

                }
                //生成柱表
                AllColumnSheetCommand command = new AllColumnSheetCommand();
                return command.Execute(commandData, ref message, elements);
            }

            return Result.Succeeded;
        }
        #endregion
    }
}
