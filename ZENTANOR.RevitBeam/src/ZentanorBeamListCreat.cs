/*
 * Runs the shared base command setup, stops with Cancelled if that setup cancels, and otherwise
 * opens the beam list dialog modally, returning Succeeded once it closes.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace ZENTANOR.RevitBeam
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorBeamListCreat : ZENTANOR.RevitBaseDll.Extends.ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (Result.Cancelled == base.Execute(commandData, ref message, elements))
            {
                return Result.Cancelled;
            }
            ZENTANOR.RevitBaseDll.BeamList.BeamListCreat theBeam = new ZENTANOR.RevitBaseDll.BeamList.BeamListCreat();
            // The outcome of the dialog is not checked, so closing it any way counts as success.
            theBeam.ShowDialog();
            return Result.Succeeded;
        }
    }
}
