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
    /// 按标高打断墙
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallBreakWithLevel : ExternalCommand
    {
        private WallBreakWithLevel wallBreakWithLevel;

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            if (selectElement != null)
            {
                try
                {
                    this.wallBreakWithLevel.SplitWall(selectElement);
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
            this.wallBreakWithLevel = new WallBreakWithLevel(base.wrapper);
            return Result.Succeeded;
        }
    }
}
