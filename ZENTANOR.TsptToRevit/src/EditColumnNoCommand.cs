/*
 * Lets the user pick a structural column and gathers every structural column on the same floor as
 * the pick. ColumnNoEdit is opened on that list so their numbers can be edited. Confirmed edits
 * run inside one transaction that is rolled back on any exception.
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
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class EditColumnNoCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, @"EditColumnNoCommand"))
            {
                trans.Start();
                try
                {
                    AllColumnSelectionFilter fcs = new AllColumnSelectionFilter();
                    FamilyInstance sele = wrapper.UIApp.PickElement(@"请选择框柱...", fcs) as FamilyInstance;
                    ElementCategoryFilter fec = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);

                    // The form receives only columns whose GetDcpElementFloorId equals the picked
                    // column's, so one floor is edited at a time.
                    int id = sele.GetDcpElementFloorId();
                    List<FamilyInstance> allCol = wrapper.Doc.FilterElements<FamilyInstance>(fec).Where(t => t.GetDcpElementFloorId() == id).ToList();
                    ColumnNoEdit columnAttributeForm = new ColumnNoEdit(allCol);
                    if (columnAttributeForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        columnAttributeForm.Execute();
                    }
                    // Commit also runs after a cancelled dialog; in that case no form edits are
                    // applied.
                    trans.Commit();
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
