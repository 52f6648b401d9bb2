/*
 * Revit command that opens a picker limited by an opening filter and handles each pick through its
 * DoDealElement event. On a pick that is not empty, the picker is hidden and a modal editor for
 * the chosen openings opens at the screen's top right. The picker is then shown again, so several
 * batches can be edited in one session.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitWall
{
    [Regeneration(RegenerationOption.Manual), Transaction(TransactionMode.Manual)]
    public class ZentanorWallOpeningEdit : RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
           ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect elementSelectFormAdj = new ElementSelect(new Openings.WallOpeningFilter(), "墙上的洞口...");
            elementSelectFormAdj.DoDealElement += frmSect_DoDealElement;
            elementSelectFormAdj.Show(this.winImpl);
            return Result.Succeeded;
        }
        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selected = e.SelectElement;
            // A null or empty pick does nothing and leaves the picker on screen.
            if (selected != null && selected.Count > 0)
            {
                e.SelectForm.Hide();
                try
                {
                    Openings.OpeningEdit openingEdit = new Openings.OpeningEdit();
                    openingEdit.SetElementList(selected.ToList<FamilyInstance>());
                    openingEdit.StartPosition = FormStartPosition.Manual;
                    // Places the editor 5 pixels from the right and top of the primary work area;
                    // with Right 1920 and width 400, X is 1920 - 400 - 5 = 1515.
                    openingEdit.Location = new Point(
                        Screen.PrimaryScreen.WorkingArea.Right - openingEdit.Size.Width - 5, 5);
                    openingEdit.ShowDialog(this.winImpl);
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);
                }
                finally
                {
                    // This runs after success and after an exception shown by MessageShow, so the
                    // picker comes back in both cases.
                    e.SelectForm.Show(this.winImpl);
                }
            }
        }
    }
}
