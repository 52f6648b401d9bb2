/*
 * Opens a beam selection form. When a selection is delivered, the form is closed and the chosen
 * beams go to BeamModifyClass for editing. Execute returns Succeeded as soon as the form is shown,
 * and the editing happens in the handler.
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
    using ZENTANOR.RevitBeam.NewBeam;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamEditCmd : ExternalCommand
    {
        private void frmSect_DoDealElement(ElementSelectEventArgs e)
        {
            List<Element> selectElement = e.SelectElement;
            // The selection form is closed before the selection is checked, so it closes even when
            // the selection is null.
            e.SelectForm.Close();
            if (selectElement != null)
            {
                try
                {
                    // A new modifier is built for every delivered selection, and its exceptions
                    // are shown in a message box instead of propagating.
                    new BeamModifyClass(base.wrapper).BeamModify(selectElement);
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
            select.Show(this.winImpl);
            select.DoDealElement += new SendElementDeal(this.frmSect_DoDealElement);
            return Result.Succeeded;
        }
    }
}
