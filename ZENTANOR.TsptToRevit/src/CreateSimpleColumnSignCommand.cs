/*
 * Shows the SelectPlanView dialog and, on OK, lets the form run its own Execute; no transaction is
 * opened here, so any model changes depend on the form.
 */
#region Namespace

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptToRevit.Column;

#endregion

namespace ZENTANOR.TsptToRevit
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class CreateSimpleColumnSignCommand : ExternalCommand
    {
        #region Methods

        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            SelectPlanView form = new SelectPlanView();
            if (form.ShowDialog() == DialogResult.OK)
            {
                form.Execute();
            }

            // Succeeded is returned whether the dialog was confirmed or cancelled; only a
            // Cancelled base Execute yields Cancelled.
            return Result.Succeeded;
        }

        #endregion
    }
}
