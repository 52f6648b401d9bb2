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
    /// 建筑柱转结构柱
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorAcToStColumnCmd : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect frmSect = new ElementSelect(SelectionFilters.AcColumn,"建筑柱");
            frmSect.Show(winImpl);
            frmSect.DoDealElement += new SendElementDeal(frmSect_DoDealElement);
            return Result.Succeeded;
        }
        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> listre = e.SelectElement;
            e.SelectForm.Close();
            if (listre != null)
            {
                try
                {
                    ColumnChangeTypeBus bus = new ColumnChangeTypeBus(wrapper);
                    bus.ModifyColumn(listre, true);
                }
                catch (Exception ex)
                {
                    ex.Show();
                }
            }
        }
    }
}
