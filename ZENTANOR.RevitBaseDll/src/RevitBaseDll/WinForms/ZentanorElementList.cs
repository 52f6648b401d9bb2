using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    /// <summary>
    /// 图元列表：从当前视图的图元中选一个图元
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorElementList : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            ElementList form = new ElementList(wrapper.Doc.GetElements(wrapper.UIDoc.ActiveView));
            if (form.ShowDialog(winImpl) == System.Windows.Forms.DialogResult.OK)
            {
                wrapper.UIDoc.Selection.Elements.Clear();
                wrapper.UIDoc.Selection.Elements.Add(form.SelectedEle);
            }
            return Result.Succeeded;
        }
    }
}
