namespace ZENTANOR.RevitWall
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitWall.Walls;

    /// <summary>
    /// 遇柱打断墙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallBreakWithColumns : ExternalCommand
    {
        private WallBreakWithColumn wallBreakWithColumn;

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            if (selectElement != null)
            {
                try
                {
                    this.wallBreakWithColumn.SplitWall(selectElement);
                }
                catch (Exception exception)
                {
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
            ElementSelect select = new ElementSelect(SelectionFilters.Wall, "墙");
            select.DoDealElement += new SendElementDeal(this.frmSect_DoDealElement);
            select.Show(this.winImpl);
            this.wallBreakWithColumn = new WallBreakWithColumn(base.wrapper);
            return Result.Succeeded;
        }
    }
}
