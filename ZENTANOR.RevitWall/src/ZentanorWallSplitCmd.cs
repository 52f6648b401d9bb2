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
    /// 墙打断
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorWallSplitCmd : ExternalCommand
    {
        private WallSplitOper operater;

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            if ((selectElement != null) && (selectElement.Count > 0))
            {
                try
                {
                    this.operater.SplitWall(selectElement);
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
            this.operater = new WallSplitOper(base.wrapper);
            return Result.Succeeded;
        }
    }
}
