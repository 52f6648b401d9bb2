/*
 * Revit command that loads Ofcep with the active document's T3PT data and then lets the user pick
 * a *.Ofcep path. It passes that path to RClrOfcep_UPI_Menu.File_Save and reports the outcome in a
 * message.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptInterfaceWrap;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class File_Save : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                SaveFileDialog fileDlg = new SaveFileDialog();
                // The default name is demo.Ofcep, and the filter restricts the dialog to *.Ofcep
                // files.
                fileDlg.FileName = "demo.Ofcep";
                fileDlg.Filter = "Project Files(*.Ofcep)|*.Ofcep";
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    // A true result shows a save-succeeded message and false shows a save-failed
                    // one. Both paths still return Succeeded, so Revit sees no failure when the
                    // save returns false.
                    if (RClrOfcep_UPI_Menu.File_Save(fileDlg.FileName))
                    {
                        MessageShow.Show("保存成功");
                    }
                    else
                    {
                        MessageShow.Show("保存失败");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
