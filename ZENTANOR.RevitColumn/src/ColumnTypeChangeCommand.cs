using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;


namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 柱类型转换：选取的柱转为结构柱（toStructural 为 true）或建筑柱
    /// </summary>
    public abstract class ColumnTypeChangeCommand : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        private readonly ISelectionFilter filter;
        private readonly string columnName;
        private readonly bool toStructural;

        protected ColumnTypeChangeCommand(ISelectionFilter filter, string columnName, bool toStructural)
        {
            this.filter = filter;
            this.columnName = columnName;
            this.toStructural = toStructural;
        }

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect frmSect = new ElementSelect(filter, columnName);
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
                    bus.ModifyColumn(listre, toStructural);
                }
                catch (Exception ex)
                {
                    ex.Show();
                }
            }
        }
    }
}
