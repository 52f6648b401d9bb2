using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitColumn.Columns;

namespace ZENTANOR.RevitColumn
{
    /// <summary>
    /// 柱变斜柱
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorItalicColumn : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect frmSect = new ElementSelect(SelectionFilters.StColumn, "结构柱");
            frmSect.Show(winImpl);
            frmSect.DoDealElement += new SendElementDeal(frmSect_DoDealElement);
            return Result.Succeeded;
        }
        /// <summary>
        /// The bus opens its own transactions, one per column.
        /// </summary>
        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> listre = e.SelectElement;
            e.SelectForm.Close();
            if (listre != null)
            {
                new ItalicColumnBus(wrapper).ChangeColumn(listre, new ItalicColumn());
            }
        }
    }
}
