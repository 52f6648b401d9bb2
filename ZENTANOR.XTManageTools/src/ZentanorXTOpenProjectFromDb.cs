/*
 * A Revit external command that prepares the data layer with the configured connection string and
 * then shows a project-picking dialog. Only when that dialog returns OK does it pass the chosen
 * file path and the inherited wrapper to the business layer, which opens the project.
 */
namespace ZENTANOR.XTManageTools
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System.Windows.Forms;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.XTManageTools.Business;
    using ZENTANOR.XTManageTools.DataModel;
    using ZENTANOR.XTManageTools.UI;

    /// <summary>
    /// With manual transaction mode, Revit opens no transaction for this command.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class ZentanorXTOpenProjectFromDb : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            base.Execute(commandData, ref message, elements);
                InitializeData.Initialize(InitializeData.ConnectionString, true);
                OpenRevitProject project = new OpenRevitProject();
                if (project.ShowDialog() == DialogResult.OK)
                {
                    CreateRevitProjBus.OpenRevitProj(project.FilePath, this.wrapper);
                }
            // Succeeded is returned even when the dialog is cancelled.
            return Result.Succeeded;
        }
    }
}
