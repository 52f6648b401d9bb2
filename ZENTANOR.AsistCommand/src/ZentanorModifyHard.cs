/*
 * Revit command that opens the concrete grade selection form. Once the base Execute succeeds, it
 * shows a ConcreteSelectForm modelessly with winImpl as owner and returns Succeeded at once. The
 * command call therefore ends while the form stays open.
 */
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.AsistCommand.Forms;

namespace ZENTANOR.AsistCommand
{
    /// <summary>
    /// 构件混凝土等级设置
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorModifyHard : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Failed)
            {
                return Result.Failed;
            }

            ConcreteSelectForm form = new ConcreteSelectForm();
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
