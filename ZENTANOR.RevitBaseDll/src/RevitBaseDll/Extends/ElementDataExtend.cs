/*
 * Builds Revit columns and walls from ElementData records. Each element is created in the active
 * document held by ExternalDataWrapper.Current, which must already be constructed. The record's
 * levels and offsets are then applied to the new element.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.Extends
{
    public static class ElementDataExtend
    {
        /// <summary>
        /// 根据构件数据，创建柱
        /// </summary>
        /// <param name="colData">构件数据</param>
        /// <returns></returns>
        public static FamilyInstance NewColumn(this ElementData colData)
        {
            // The insertion point comes from the 2D point with Z fixed at 0. The column's height
            // comes from the levels and offsets, not from this point.
            XYZ point = new XYZ(colData.Point2D.U, colData.Point2D.V, 0);
            StructuralType structuralType = StructuralType.Column;

            // The column is placed on TopLevel. EleType must be a FamilySymbol, because the
            // as-cast gives null otherwise.
            FamilyInstance column = ExternalDataWrapper.Current.DocCreater.NewFamilyInstance(point, colData.EleType as FamilySymbol, colData.TopLevel, structuralType);
            if (column != null)
            {
                column.SetBaseLevel(colData.BaseLevel.Id);//设置底标高
                column.SetTopLevel(colData.TopLevel.Id);//设置顶标高
                column.SetBaseOffset(colData.BaseOffset);//底偏移
                column.SetTopOffset(colData.TopOffset);//顶偏移

                // A zero angle skips the rotation. Otherwise the column turns by Angle about a
                // vertical unbound line through its insertion point.
                if (colData.Angle != 0)
                {
                    XYZ ori = new XYZ(0, 0, 1);
                    Line line = PubMethodR.CreateUnbound(point, ori);
                    column.Location.Rotate(line, colData.Angle);
                }
            }
            return column;
        }

        /// <summary>
        /// 根据构件数据，创建墙
        /// </summary>
        /// <param name="wallData">构件数据</param>
        /// <returns></returns>
        public static Wall NewWall(this ElementData wallData)
        {
            // Creates the wall on BaseLevel with the record's height, a zero offset, and the flip
            // and structural flags both true. The base and top levels and offsets set below are
            // then applied on top of this.
            Wall wall = Wall.Create(
                ExternalDataWrapper.Current.Doc,
                wallData.LCurve,
                (wallData.EleType as WallType).Id,
                wallData.BaseLevel.Id,
                wallData.Height, 0, true, true);
            if (wall != null)
            {
                wall.SetBaseLevel(wallData.BaseLevel);
                wall.SetTopLevel(wallData.TopLevel);
                wall.SetBaseOffset(wallData.BaseOffset);
                wall.SetTopOffset(wallData.TopOffset);
            }
            return wall;
        }
    }
}
