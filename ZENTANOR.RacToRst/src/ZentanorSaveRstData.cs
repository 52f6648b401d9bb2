/*
 * Revit command that asks for a target XML path, has RacToRstBus.SaveRstDataXml write to it, then
 * confirms with a message box. Unlike the import commands, it shows the confirmation whenever the
 * save call returns, without checking any result.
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
    public class ZentanorSaveRstData : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled) { return Result.Cancelled; }

            try
            {
                // A save dialog lets the user name a new file, and the filter limits the listing
                // to .xml files.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "xml files (*.xml)|*.xml";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    RacToRstBus bus = new RacToRstBus(wrapper);
                    bus.SaveRstDataXml(saveFileDialog.FileName);

                    MessageShow.Show("操作完成！");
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
