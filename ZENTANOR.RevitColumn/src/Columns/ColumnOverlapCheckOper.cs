/*
 * Finds groups of overlapping columns of one category in the active document and, when any exist,
 * switches to a 3D view and opens a modal form to go through them. The groups are kept in the
 * public elementList, which the form can read through the operator instance passed to it. The form
 * can call back into ChangeElementColor, which selects one column and brings it into view inside
 * its own transaction.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;
using System.Collections.Generic;

namespace ZENTANOR.RevitColumn.Columns
{
    /// <summary>
    /// 重叠柱检查
    /// </summary>
    public class ColumnOverlapCheckOper
    {
        private ExternalDataWrapper wrapper;
        /// <summary>
        /// 重叠柱集合
        /// </summary>
        public List<List<Element>> elementList = new List<List<Element>>();

        public ColumnOverlapCheckOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        public Result Execute(BuiltInCategory category)
        {
            // Only architectural and structural columns get a label; any other category leaves
            // name empty, so the message has no noun.
            string name = string.Empty;
            switch (category)
            {
                case BuiltInCategory.OST_Columns:
                    name = "建筑柱";
                    break;
                case BuiltInCategory.OST_StructuralColumns:
                    name = "结构柱";
                    break;
            }
            // Replaces any earlier result, so each Execute works on a fresh set of groups.
            this.elementList = this.wrapper.Doc.GetOverlapElements(category);
            if (this.elementList.Count == 0)
            {
                MessageShow.Show("项目中无重叠" + name);
                return Result.Succeeded;
            }
            // The 3D view is set before the form opens, so the form starts with the 3D view
            // already in place.
            this.wrapper.Doc.Set3DView();
            
            // Passing this lets the form read elementList and call ChangeElementColor. ShowDialog
            // blocks until the form closes, and Execute then always returns Succeeded.
            ColumnOverlapCheckForm form = new ColumnOverlapCheckForm(this, category);
            form.ShowDialog();

            return Result.Succeeded;
        }
        /// <summary>
        /// 柱重叠检查 选中并显示图元
        /// </summary>
        public Result ChangeElementColor(Element element, out string name)
        {
            name = string.Empty;
            // A null element fails at once, before any transaction is opened, and name stays
            // empty.
            if (element == null)
            {
                return Result.Failed;
            }
            else
            {
                // Any exception thrown by ChangeColor rolls the transaction back and turns into
                // Failed. Name may already hold the column name by then, because ChangeColor sets
                // it before selecting.
                Transaction trans = new Transaction(this.wrapper.Doc, "ChangeColor");
                trans.Start();
                try
                {
                    ChangeColor(element, out name);
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                    return Result.Failed;
                }
            }
            return Result.Succeeded;
        }
        /// <summary>
        /// 选中并显示图元
        /// </summary>
        public void ChangeColor(Element element, out string name)
        {
            name = string.Empty;
            FamilyInstance column = element as FamilyInstance;
            name = column.Name;
            //元素处于选中状态
            this.wrapper.UIApp.ActiveUIDocument.Selection.Elements.Add(column);
            //视图显示选中元素
            this.wrapper.UIApp.ActiveUIDocument.ShowElements(column);                        
        }       
    }
}
