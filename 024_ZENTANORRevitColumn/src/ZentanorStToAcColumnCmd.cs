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
    /// 结构柱转建筑柱
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorStToAcColumnCmd : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect frmSect = new ElementSelect(SelectionFilters.StColumn,"结构柱");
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
                    bus.ModifyColumn(listre, false);
                }
                catch (Exception ex)
                {
                    ex.Show();
                }
            }
        }
    }
}
