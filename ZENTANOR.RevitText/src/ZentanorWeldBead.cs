/*
 * Weld label command. After the shared setup, it calls GoToPlanView with
 * ViewSelect.ShowViewEnum.Viewplan and, if that succeeds, shows a WeldBeadForm owned by winImpl. A
 * cancelled setup or a failed view step returns Cancelled.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitText.Text;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 焊接标签
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorWeldBead : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // Unlike the other commands, this one passes an explicit view kind to GoToPlanView.
            if (!wrapper.Doc.GoToPlanView(ViewSelect.ShowViewEnum.Viewplan))
            {
                return Result.Cancelled;
            }
            try
            {
                WeldBeadForm form = new WeldBeadForm();
                form.Show(winImpl);
            }
            catch(Exception e)
            {
                e.Show();
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }
    }
}
