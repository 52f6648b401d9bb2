/*
 * Loads a list from a fixed XML file, shows it in SelectListForm, and deletes the file afterwards,
 * without opening a transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.T3ptInterfaceWrap;
using ZENTANOR.T3ptToRevit.Forms;
namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorGenrateViewSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            string filePath = "d:\\walldwg.xml";
            try
            {
                if (!File.Exists(filePath))
                {
                    // A missing file cancels the command, and so does an empty list, which leaves
                    // the file in place.
                    return Result.Cancelled;
                }
                SelectListForm form = new SelectListForm();
                List<string> dataList = form.OnLoadList(filePath);
                if (dataList.Count > 0)
                {
                    form.ShowDialog();
                }
                else
                {
                    return Result.Cancelled;
                }
            }
            catch (Exception ex)
            {
                // Errors go back to Revit through message along with their stack trace, and the
                // file is kept.
                message = ex.Message + " " + ex.StackTrace;
                return Result.Failed;
            }
            // The file is deleted only after the dialog closes, so the next run needs a newly
            // written file.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            return Result.Succeeded;
        }
    }
}
