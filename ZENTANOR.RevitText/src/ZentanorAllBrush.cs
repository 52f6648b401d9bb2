/*
 * Format brush command. After the shared ExternalCommand setup succeeds, the user picks a source
 * element, and an AllBrushForm built from that element is shown with winImpl as its owner. Execute
 * returns Succeeded as soon as Show returns.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitText.Text;

namespace ZENTANOR.RevitText
{
    /// <summary>
    /// 格式刷
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class ZentanorAllBrush : ExternalCommand
    {
        public override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (base.Execute(commandData, ref message, elements) == Result.Cancelled)
            {
                return Result.Cancelled;
            }
            // The null filter accepts any element. A null result, meaning picking was abandoned,
            // ends the command with Cancelled.
            Element sourceElement = wrapper.UIApp.PickElement("请选择源对象。", null, ObjectType.Element);//选择需要复制属性的对象
            if (sourceElement == null)
            {
                return Result.Cancelled;
            }
            
            AllBrushForm form = new AllBrushForm(sourceElement);
            form.Show(winImpl);
            return Result.Succeeded;
        }
    }
}
