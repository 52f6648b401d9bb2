/*
 * A Revit external command that shows the CreateRevitProject dialog and creates a project from the
 * chosen template at the chosen save path. When creation succeeds, it uploads the file or creates
 * archives depending on CreateType, deletes the template file and opens the new project.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using System.IO;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.XTManageTools.Business;
using ZENTANOR.XTManageTools.DataModel;
using ZENTANOR.XTManageTools.UI;
using System.Windows.Forms;
namespace ZENTANOR.XTManageTools
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorXTNewProject : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            base.Execute(commandData, ref message, elements);
            InitializeData.Initialize(InitializeData.ConnectionString, true);
            CreateRevitProject crp = new CreateRevitProject();
            if (crp.ShowDialog() == DialogResult.OK)
            {
                // Only the OK button leads here; any other dialog result skips all work, and the
                // command still returns Succeeded.
                bool success = CreateRevitProjBus.CreateRevitProj(crp.TemplatePath, crp.SavePath, wrapper);
                RevitMethod rm = new RevitMethod(crp.ClassID);
                if (success)
                {
                    // CreateType 1 uploads with code 3, and 2 creates archives with code 2; any
                    // other value skips straight to cleanup.
                    switch (crp.CreateType)
                    {
                        case 1:
                            rm.UploadFile(crp.SavePath, 3);
                            break;
                        case 2:
                            rm.CreateArchives(crp.SavePath, 2);
                            break;
                    }

                    // Unlike the message-driven command, the template file is deleted only when
                    // creation succeeded.
                    if (!string.IsNullOrEmpty(crp.TemplatePath))
                    {
                        FileInfo fileInfo = new FileInfo(crp.TemplatePath);
                        fileInfo.Delete();
                    }
                    commandData.Application.OpenAndActivateDocument(crp.SavePath);
                }
            }
            return Result.Succeeded;
        }
    }
}
