/*
 * Command that opens a selection window limited by the StColumn selection filter. When the window
 * reports a selection, the handler closes it and passes the chosen elements to ColumnModifyClass
 * with its flag set to true. Execute returns Succeeded right after showing the window; the edit
 * itself happens in the event handler.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;


namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 修改
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorStColumnEditCmd : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect frmSect = new ElementSelect(SelectionFilters.StColumn,"结构柱");
            frmSect.Show(winImpl);
            // The handler is attached after Show, so it only receives events raised after this
            // line.
            frmSect.DoDealElement += new SendElementDeal(frmSect_DoDealElement);
            return Result.Succeeded;
        }
        /// <summary>
        /// Runs when the selection window reports its result. The window is closed before the list
        /// is checked, so a null list just closes it and changes nothing.
        /// </summary>
        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> listre = e.SelectElement;
            e.SelectForm.Close();
            if (listre != null)
            {
                try
                {
                    ColumnModifyClass mct = new ColumnModifyClass(wrapper);
                    mct.ModifyColumn(listre, true);
                    
                }
                catch (Exception ex)
                {
                    // Errors from the modification are displayed and absorbed here instead of
                    // reaching the window that raised the event.
                    ex.Show();
                }
                return;
            }
        }
    }
}
