/*
 * Revit command that asks the user for an XML file and passes its path to
 * RstToRacBus.InputDataToRac, showing a completion message when that call returns true. Closing
 * the dialog without OK, or a false result, ends quietly with Succeeded. Any exception is reported
 * to Revit as Failed, with its message and stack trace.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RacToRst
{
    /// <summary>
    /// Manual transaction mode means any model change must run inside a transaction that the
    /// command opens itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorInputRsData : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) { return Result.Cancelled; }

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "xml files (*.xml)|*.xml";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    RstToRacBus bus = new RstToRacBus(wrapper, activeHandle);
                    bool backVal = bus.InputDataToRac(openFileDialog.FileName);
                    if (backVal)
                    {
                        MessageShow.Show("操作完成！");
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
