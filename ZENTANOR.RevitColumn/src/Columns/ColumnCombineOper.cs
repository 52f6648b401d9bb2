/*
 * Merges box-selected columns into single columns that span the whole vertical extent of each
 * group. After the user picks elements, ColumnCombine groups them, using ColumnCanCombine as its
 * pairwise test. Each group's first column then serves as the template for one new instance. That
 * instance runs from the lowest base level in the group to the highest top level, with offsets
 * taken from the group's curve ends. All creation and deletion runs in one transaction, which is
 * rolled back if anything throws.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;

namespace ZENTANOR.RevitColumn.Columns
{
    /// <summary>
    /// 柱合并类
    /// </summary>
    public class ColumnCombineOper
    {
        protected ExternalDataWrapper wrapper;
        public ColumnCombineOper(ExternalDataWrapper wrapper)
        {
            this.wrapper = wrapper;
        }

        /// <summary>
        /// 作为ElementCombine的性质，判断二者是否可以连接
        /// </summary>
        /// <param name="elem1"></param>
        /// <param name="elem2"></param>
        /// <returns></returns>
        bool ColumnCanCombine(Element elem1, Element elem2)
        {
            var column1 = elem1 as FamilyInstance;
            var column2 = elem2 as FamilyInstance;
            if (column1.StructuralType == column2.StructuralType && column1.Symbol.Id == column2.Symbol.Id)
            {
                if (column1.GetLocationPoint() != null)
                {
                    var loc1 = column1.Location as LocationPoint;
                    var rotate1 = loc1.Rotation;
                    var loc2 = column2.Location as LocationPoint;
                    if (loc2 == null) return false;
                    var rotate2 = loc2.Rotation;
                    return Math.Abs(rotate1 - rotate2) < 1e-5;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 合并框选柱 (同一族类型，同一状态, 通过类型组合块构件
        /// </summary>
        public Result CombineColumn()
        {
            //选择需要合并的柱
            var elems = wrapper.UIApp.WindowSelectElement("请框选需要合并的柱。",
                new FreeSelectionFilter((SelectionOption)24L));
            // A null selection means the user cancelled, so no transaction is opened.
            if (elems == null) return Result.Cancelled;

            Transaction trans = new Transaction(wrapper.Doc, "ZentanorCombineColumn");
            trans.Start();
            try
            {
                ColumnCombine combine = new ColumnCombine(elems, ColumnCanCombine);
                var combines = combine.CombineData;//获取结果
                foreach (var item in combines)
                {
                    // The group's first column supplies the location, symbol, structural type and
                    // material for the new instance.
                    var column = item.Elements[0] as FamilyInstance;
                    var baseLevel = column.GetLevel();
                    var topLevel = column.GetTopLevel();
                    // Keeps the lowest base level and highest top level and deletes every other
                    // member at once. For members based at 0 and 3000 and topped at 3000 and 6000,
                    // the new column runs from the 0 level to the 6000 level.
                    for (int i = 1; i < item.Elements.Count; i++)
                    {
                        var c = item.Elements[i] as FamilyInstance;
                        if (c.GetLevel().Elevation < baseLevel.Elevation)
                            baseLevel = c.GetLevel();
                        var topLevelC = c.GetTopLevel();
                        if (topLevelC.Elevation > topLevel.Elevation)
                            topLevel = topLevelC;
                        wrapper.Doc.Delete(c.Id);
                    }
                    FamilyInstance instance = null;
                    if (column.GetLocationPoint() != null)
                    {
                        instance = wrapper.DocCreater.NewFamilyInstance(column.GetLocationPoint(), column.Symbol, baseLevel, column.StructuralType);
                        var loc = column.Location as LocationPoint;
                        if (Math.Abs(loc.Rotation) > 1e-06)
                        {
                            // Regenerates so the new instance can be rotated, about a vertical
                            // axis through its point.
                            wrapper.Doc.Regenerate();
                            var line = PubMethodR.CreateBound(loc.Point, loc.Point.NewZ(loc.Point.Z + 10));
                            ElementTransformUtils.RotateElement(wrapper.Doc, instance.Id, line, loc.Rotation);
                        }
                    }
                    else
                    {
                        // Slanted (curve-based) columns are recreated on the template's curve, and
                        // its bend angle is copied.
                        instance = wrapper.DocCreater.NewFamilyInstance(column.GetLocationCurve(), column.Symbol, baseLevel, column.StructuralType);
                        instance.SetBendAngle(column.GetBendAngle());
                    }
                    instance.SetTopLevel(topLevel.Id);
                    // The offsets place the ends at the group curve's Z values. A start Z of 3.0
                    // over a level at elevation 0 gives a base offset of 3.0 internal units.
                    instance.SetBaseOffset(item.Curve.StartPoint().Z - baseLevel.Elevation);
                    instance.SetTopOffset(item.Curve.EndPoint().Z - topLevel.Elevation);

                    instance.SetStMaterial(column.GetStMaterial());

                    // The template is deleted last, because its location and material are read
                    // above.
                    wrapper.Doc.Delete(column.Id);
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                MessageShow.Show(ex);
                trans.RollBack();
                return Result.Failed;
            }
            return Result.Succeeded;
        }
    }
}
