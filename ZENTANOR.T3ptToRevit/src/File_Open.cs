/*
 * Revit command that opens a *.Ofcep file and imports its content into the current document. The
 * command switches to a 3D view first and cancels if that fails. It then loads Ofcep with the
 * document's T3PT data, asks the user for a file, passes the path to RClrOfcep_UPI_Menu.File_Open
 * and runs ImportT3PTEntity.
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
using ZENTANOR.T3ptToRevit.T3PT;
using ZENTANOR.T3ptInterfaceWrap;
using View = Autodesk.Revit.DB.View;
using ZENTANOR.T3ptToRevit.T3PT.ImportModel;

namespace ZENTANOR.T3ptToRevit
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    //打开第三方创建的数据
    public class File_Open : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            while (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            try
            {
                // When Set3DView returns false, the command ends as Cancelled before Ofcep is
                // loaded or any dialog opens.
                bool isDraw = wrapper.Doc.Set3DView();
                if (isDraw == false)
                {
                    return Result.Cancelled;
                }
            
                RAxOfcepProxy.LoadOfcep(AppBaseInfo.AppRunPath, ZentanorSaveFileStream.GetT3PTData(wrapper.Doc));

                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.FileName = "demo";
                fileDlg.Filter = "Project Files(*.Ofcep)|*.Ofcep";
                // If the user cancels the dialog, both the open and the import are skipped, and
                // the command still returns Succeeded.
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    RClrOfcep_UPI_Menu.File_Open(fileDlg.FileName);

                    // The import runs right away, with the same T3PT mark that Import's timer path
                    // uses. Here it is called directly rather than through
                    // ExecuteManage.ExecuteCommand.
                    ImportT3PTEntity entity = new ImportT3PTEntity(wrapper);
                    entity.Execute("T3PT");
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
