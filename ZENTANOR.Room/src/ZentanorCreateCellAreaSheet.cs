/*
 * Opens ArcAreaForm with argument 1, but only when the project holds an area scheme with the exact
 * name tested below. Otherwise it shows a message and returns Failed. Unlike the total area
 * command, it creates no shared parameters first.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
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
    public class ZentanorCreateCellAreaSheet : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            List<AreaScheme> AreaSchemes = wrapper.Doc.FilterElements<AreaScheme>(null);
            if (!AreaSchemes.Exists(scheam => scheam.Name == "套内面积"))
            {
                MessageShow.Show("项目中不存在\"套内面积\"方案，请手动创建方案！");
                return Result.Failed;
            }
            // ShowDialog blocks until the form closes. The result is Succeeded whatever the user
            // does in the form.
            ArcAreaForm arcAreaForm = new ArcAreaForm(1);
            arcAreaForm.ShowDialog();
            return Result.Succeeded;
        }
    }
}
