/*
 * Repeatedly lets the user window-select walls and unjoins each wall's geometry from any joined
 * structural or architectural column, stopping when the selection call returns null. Each
 * selection is handled in its own transaction, so a batch commits or rolls back as a whole.
 */
using ZENTANOR.RevitBaseDll.Extends;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace ZENTANOR.RevitWall.WallModify
{
    /// <summary>
    /// 解除墙扶壁柱命令
    /// </summary>
    public class DisjoinWallCloumn
    {
        private ExternalDataWrapper wrapper;
        public DisjoinWallCloumn(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }
        public Autodesk.Revit.UI.Result DisjoinWallAndColumn()
        {
            while (true)
            {
                var walls = wrapper.UIApp.WindowSelectElement("框选取消融合的墙", SelectionFilters.Wall);
                if (walls == null)
                {
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                // If any unjoin throws, the catch rolls back the whole batch, and the loop asks
                // for a new selection instead of ending.
                Transaction trans = new Transaction(wrapper.Doc, "Disjoin Wall and Column ");
                trans.Start();
                try
                {
                    foreach (var element in walls)
                    {
                        var ids = JoinGeometryUtils.GetJoinedElements(element.Document, element);
                        foreach (var id in ids)
                        {
                            var joined = wrapper.Doc.GetElement(id);
                            if (joined.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumns || joined.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Columns)
                            {
                                // The pair is checked again before unjoining, because
                                // UnjoinGeometry requires the two elements to be joined.
                                if (JoinGeometryUtils.AreElementsJoined(element.Document, element, joined))
                                {
                                    JoinGeometryUtils.UnjoinGeometry(element.Document, element, joined);
                                }
                            }
                        }
                    }
                    trans.Commit();
                }
                catch
                {
                    trans.RollBack();
                }

            }
        }
    }
}
