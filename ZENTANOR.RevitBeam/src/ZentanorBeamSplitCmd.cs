/*
 * Shows a beam selection form and sends each non-empty selection to a BeamSplitOper kept on the
 * command object. Execute returns Succeeded right after showing the form. The splitting runs in
 * the handler, whose errors are shown in a message box rather than raised to the host.
 */
namespace ZENTANOR.RevitBeam
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitBeam;
    using ZENTANOR.RevitBeam.Beams;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamSplitCmd : ExternalCommand
    {
        /// <summary>
        /// Created in Execute and reused by the handler for every selection the form delivers.
        /// </summary>
        private BeamSplitOper operater;

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            // Both null and empty selections are skipped, so SplitBeam is called only with at
            // least one element.
            if ((selectElement != null) && (selectElement.Count > 0))
            {
                try
                {
                    this.operater.SplitBeam(selectElement);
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
            ElementSelect select = new ElementSelect(SelectionFilters.Beam, "梁");
            select.DoDealElement += new SendElementDeal(this.frmSect_DoDealElement);
            select.Show(this.winImpl);
            this.operater = new BeamSplitOper(base.wrapper);
            return Result.Succeeded;
        }
    }
}
