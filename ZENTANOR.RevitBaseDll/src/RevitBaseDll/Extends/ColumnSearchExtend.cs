using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 按位置查找柱
    /// </summary>
    public static class ColumnSearchExtend
    {
        /// <summary>
        /// 平面上距给定点不超过 distance（毫米）的结构柱中最近的一根，没有时为 null
        /// </summary>
        public static FamilyInstance TryGetColumn(this Document doc, XYZ point, double distance)
        {
            FamilyInstance nearest = null;
            double least = distance.ToAPI();
            foreach (FamilyInstance column in doc.GetStructColumnPoint())
            {
                LocationPoint location = column.Location as LocationPoint;
                if (location == null) continue;
                double d = location.Point.FindDistance2(point);
                if (d <= least)
                {
                    least = d;
                    nearest = column;
                }
            }
            return nearest;
        }
    }
}
