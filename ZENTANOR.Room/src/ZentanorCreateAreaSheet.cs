/*
 * Guards and then opens ArcAreaForm with argument 0. The project must already hold an area scheme
 * with the exact name tested below, and the area shared parameters must be created for the Areas
 * category before the form is shown modally. The cell area command uses the same form with
 * argument 1 and a different scheme name.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.Room.Forms;
using ZENTANOR.Room.HelperClass;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Room
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class ZentanorCreateAreaSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            List<AreaScheme> AreaSchemes = wrapper.Doc.FilterElements<AreaScheme>(null);
            // The test is an exact string match on the scheme name. A missing scheme shows a
            // message and returns Failed rather than Cancelled.
            if (!AreaSchemes.Exists(scheam => scheam.Name == "总建筑面积"))
            {
                MessageShow.Show("项目不存在总建筑面积方案！");
                return Result.Failed;
            }
            List<BuiltInCategory> cates = new List<BuiltInCategory>();
            cates.Add(BuiltInCategory.OST_Areas);
            // A false result from CreateSharedParameters cancels the command here without showing
            // a message.
            if (!(AsistClass.CreateSharedParameters(AsistClass.areaParas, cates)))
            {
                return Result.Cancelled;
            }
            ArcAreaForm arcAreaForm = new ArcAreaForm(0);

            arcAreaForm.ShowDialog();
            return Result.Succeeded;
        }
    }

}
