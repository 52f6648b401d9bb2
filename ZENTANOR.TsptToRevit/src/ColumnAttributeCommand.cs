/*
 * Lets the user pick one structural column and opens ColumnAttributeForm on it. If the form is
 * confirmed, it is handed the list of every structural column to apply its edits to. The pick, the
 * dialog and the edits all happen inside one transaction. Whatever the form changes is therefore
 * committed together, or rolled back on any exception.
 */
#region Namespace

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit.Column;

#endregion

namespace ZENTANOR.TsptToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ColumnAttributeCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            using (Transaction trans = new Transaction(wrapper.Doc, @"ColumnAttributeCommand"))
            {
                trans.Start();
                try
                {
                    AllColumnSelectionFilter fcs = new AllColumnSelectionFilter();
                    var sele = wrapper.UIApp.PickElement(@"请选择框柱...", fcs) as FamilyInstance;
                    if (sele != null)
                    {
                        ElementCategoryFilter fec = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
                        // The full column list is gathered before the dialog opens, so Execute
                        // receives every structural column, not only the picked one.
                        List<FamilyInstance> allCol = wrapper.Doc.FilterElements<FamilyInstance>(fec);
                        ColumnAttributeForm columnAttributeForm = new ColumnAttributeForm(sele, wrapper);
                        if (columnAttributeForm.ShowDialog() == DialogResult.OK)
                        {
                            columnAttributeForm.Execute(allCol);
                        }
                    }
                    // Commit also runs when nothing was picked or the dialog was cancelled; in
                    // those cases no form edits are applied.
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
