/*
 * Lets the user pick beams in a modeless selection form and then moves the chosen beams. Execute
 * shows the form and returns at once, and the actual work runs later in the DoDealElement handler
 * when the form reports its selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;


namespace ZENTANOR.RevitBeam
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamMove : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

 
            if (Result.Cancelled == base.Execute(commandData, ref message, elements))
            {
                return Result.Cancelled;
            }
            // The selection form is restricted to beams by the Beam selection filter.
            ZENTANOR.RevitBaseDll.WinForms.ElementSelect form = new ZENTANOR.RevitBaseDll.WinForms.ElementSelect(RevitBaseDll.Extends.SelectionFilters.Beam, "梁");
            form.Show(winImpl);
            form.DoDealElement += frmSect_DoDealElement;
            // Succeeded is returned before any beam has been selected or moved.
            return Result.Succeeded;
        }


        void frmSect_DoDealElement(ZENTANOR.RevitBaseDll.WinForms.ElementSelectEventArgs e)
        {
            List<Element> elList = e.SelectElement;
            // The form is closed before the move, whether or not anything was selected.
            e.SelectForm.Close();
            // A null selection does nothing.
            if (elList != null)
            {
                try
                {
                    ZENTANOR.RevitBeam.Beams.BeamMoveBus bu = new ZENTANOR.RevitBeam.Beams.BeamMoveBus(wrapper);
                    bu.MoveBeam(elList);
                }
                catch (Exception ex)
                {
                    // Errors from the move are shown to the user and not rethrown.
                    ZENTANOR.RevitBaseDll.Extends.MessageShow.Show(ex);
                }
            }
        }



    }
}
