/*
 * Returns Revit to the view recorded in ViewToolControler.PreviousView. It does this only when
 * that view belongs to the document currently open and is still one of its views. The command
 * stops early when the base ExternalCommand setup reports Cancelled. It returns Succeeded whether
 * or not the view changed.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 视图切换。
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ViewChange : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            if (ViewToolControler.PreviousView != null)
            {
                // The document comparison rejects a view remembered from another open file. The id
                // lookup rejects a view that has since been deleted, so ActiveView is only set to
                // a live view of this document.
                bool exists = ViewToolControler.PreviousView.Document.Equals(wrapper.Doc)
                    && wrapper.Doc.FilterElements<View>().Exists(t => t.Id == ViewToolControler.PreviousView.Id);
                if (exists)
                {
                    wrapper.UIDoc.ActiveView = ViewToolControler.PreviousView;
                }
            }
            return Result.Succeeded;
        }
    }
}
