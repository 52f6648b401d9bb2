using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// A dimension alignment command: the dimensions picked in the form are aligned by Align.
    /// </summary>
    public abstract class DimensionAlignCommand : ExternalCommand
    {
        protected abstract void Align(List<Element> dimensions);

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            if ((selectElement != null) && (selectElement.Count > 0))
            {
                try
                {
                    Align(selectElement);
                }
                catch (OperationCanceledException)
                {
                    // The alignment point was not picked.
                }
                catch (Exception exception)
                {
                    MessageShow.Show(exception);
                }
            }
        }

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementSelect select = new ElementSelect(SelectionFilters.Dimension, "尺寸标注");
            select.DoDealElement += new SendElementDeal(this.frmSect_DoDealElement);
            select.Show(this.winImpl);
            return Result.Succeeded;
        }
    }
}
