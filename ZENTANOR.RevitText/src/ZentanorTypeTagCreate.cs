/*
 * Type tag creation command. After the shared setup and a successful GoToPlanView, it shows a
 * TypeTagSetup form owned by winImpl and returns Succeeded. A cancelled setup or a failed view
 * step returns Cancelled instead.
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
    /// 类型标注创建
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorTypeTagCreate : ExternalCommand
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
                TypeTagSetup form = new TypeTagSetup();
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
