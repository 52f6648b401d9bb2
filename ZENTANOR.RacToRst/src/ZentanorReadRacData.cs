/*
 * Revit command that lets the user pick a single XML file and hands its path to
 * RacToRstBus.InputDataToRac, then reports success or failure in a message box. A false result
 * still returns Succeeded, since only exceptions lead to Failed, with the message and stack trace
 * passed back through message. Closing the dialog without OK does nothing.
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
    public class ZentanorReadRacData : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The base class runs first; if it reports Cancelled, the command stops before any
            // dialog appears.
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) { return Result.Cancelled; }

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = "xml files (*.xml)|*.xml";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    RacToRstBus bus = new RacToRstBus(wrapper);
                    bool backVal = bus.InputDataToRac(openFileDialog.FileName);
                    if (backVal)
                    {
                        MessageShow.Show("操作完成！");
                    }
                    else
                    {
                        MessageShow.Show("导入失败！");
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
