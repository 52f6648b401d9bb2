/*
 * Revit command that opens the ExportElementSetXml form modally and returns once the form closes;
 * the form's own outcome is not checked, so closing it returns Succeeded.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacToRst
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorSaveRacData : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) { return Result.Cancelled; }

            try
            {
                ExportElementSetXml form = new ExportElementSetXml();
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                // Exceptions, including ones raised while the form is open, become a Failed
                // result, with the message and stack trace for Revit to show.
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
            return Result.Succeeded;;
        }
    }
}
