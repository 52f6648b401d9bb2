/*
 * Member tagging command. After the shared setup and a successful GoToPlanView, it shows a
 * BeamTagForm owned by winImpl. A cancelled setup or a failed view switch returns Cancelled.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 杆件标注
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorBeamTag : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (!wrapper.Doc.GoToPlanView())
            {
                return Result.Cancelled;
            }
            try
            {
                BeamTagForm form = new BeamTagForm();
                form.Show(winImpl);
            }
            catch (Exception e)
            {
                e.Show();
                return Result.Succeeded;
            }
            return Result.Succeeded;
        }
    }
}
