/*
 * Lets the user pick beams in a selection form and passes each delivered selection to a
 * BeamBreakWithColumn built around the command's wrapper. Execute only wires up and shows the
 * form, then returns Succeeded. The splitting happens later in the handler, which shows any
 * failure in a message box instead of letting it escape.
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
    public class ZentanorBeamBreakWithColumns : ExternalCommand
    {
        /// <summary>
        /// Created in Execute and read by the selection handler each time the form delivers a
        /// selection.
        /// </summary>
        private BeamBreakWithColumn beamBreakWithColumn;

        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            // A null selection is ignored, but an empty list is still passed on to SplitBeam.
            if (selectElement != null)
            {
                try
                {
                    this.beamBreakWithColumn.SplitBeam(selectElement);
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
            this.beamBreakWithColumn = new BeamBreakWithColumn(base.wrapper);
            return Result.Succeeded;
        }
    }
}
