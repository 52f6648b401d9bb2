namespace ZENTANOR.RevitSlab
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitSlab.FloorModify;

    /// <summary>
    /// 柱切割楼板
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorFloorCutCmd : ExternalCommand
    {
        private FloorCutByElement floorCut;

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            if ((selectElement != null) && (selectElement.Count > 0))
            {
                Transaction trans = new Transaction(base.wrapper.Doc, "FloorCutByColumn");
                trans.Start();
                try
                {
                    this.floorCut.CutByColumn(selectElement);
                    trans.Commit();
                }
                catch (Exception exception)
                {
                    trans.RollBack();
                    MessageShow.Show(exception);
                }
            }
        }

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }
            ElementSelect select = new ElementSelect(SelectionFilters.Floor, "楼板");
            select.DoDealElement += new SendElementDeal(this.frmSect_DoDealElement);
            select.Show(this.winImpl);
            this.floorCut = new FloorCutByElement(base.wrapper);
            return Result.Succeeded;
        }
    }
}
