/*
 * Command that lets the user pick elements through a selection form filtered by
 * CreateFilledRegionFilter, then builds filled regions from them. Execute only sets up the form.
 * The regions are made later, in frmSect_DoDealElement, when the form raises DoDealElement.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using System.Windows.Forms;

namespace ZENTANOR.RevitSign
{
    [TransactionAttribute(TransactionMode.Manual),
    RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorAreaFill : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
                return Result.Cancelled;
            ElementSelect frmSect = new ElementSelect(new CreateFilledRegionFilter(), "请选择墙、板等构件");
            frmSect.Show(winImpl);
            // The handler reads this command's wrapper, so the delegate stored on the form's event
            // keeps this instance reachable for as long as the form holds it.
            frmSect.DoDealElement += frmSect_DoDealElement;
            return Result.Succeeded;
        }

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> eles = e.SelectElement;
            // The selection form is closed before any region work, so it is gone even if creation
            // throws. A null list creates nothing.
            e.SelectForm.Close();
            if (eles != null)
            {
                try
                {
                    Signs.FilledRegions filled = new Signs.FilledRegions(wrapper);
                    filled.CreateFilledRegion(eles);
                }
                catch (Exception ex)
                {
                    MessageShow.Show(ex);   
                }
            }
          
        }
    }
}
