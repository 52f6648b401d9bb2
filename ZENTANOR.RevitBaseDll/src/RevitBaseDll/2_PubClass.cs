/*
 * Comparers that let Revit levels, family symbols, plan views, wall types and floor types be
 * sorted or deduplicated with standard collection methods. Level and symbol ordering hand off to
 * CompareTo extension methods, and plan views are ordered through their GenLevel with the same
 * level comparison. Wall and floor types order by layer count first and only then by thickness,
 * with thicknesses within the IsEqual tolerance counted as ties. Level equality uses the IsEqual
 * extension and pairs it with an id-based hash.
 */
namespace ZENTANOR.RevitBaseDll
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    
    using Autodesk.Revit.UI;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;
    using Autodesk.Revit.UI.Events;
    
    using Autodesk.Revit.DB.Architecture;
    
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.DotNetDll;
    
    /// <summary>
    /// Ordering is whatever the Level CompareTo extension defines; this class only adapts it to
    /// IComparer for List.Sort and similar calls.
    /// </summary>
    public class LevelCompare : IComparer<Level>
    {
        public int Compare(Level level1, Level level2)
        {
            return level1.CompareTo(level2);
        }
    }

    public class LevelEqualComparer : IEqualityComparer<Level>
    {
        bool IEqualityComparer<Level>.Equals(Level x, Level y)
        {
            return x.IsEqual(y);
        }

        /// <summary>
        /// The hash is the element id, as IsEqual compares levels by id, so hashed sets and
        /// Distinct treat levels that IsEqual calls equal as one.
        /// </summary>
        int IEqualityComparer<Level>.GetHashCode(Level obj)
        {
            return obj.Id.IntegerValue;
        }
    }

    
    /// <summary>
    /// 按名称排序
    /// </summary>
    public class FamilySymbolCompare : IComparer<FamilySymbol>
    {
        public int Compare(FamilySymbol symbol1, FamilySymbol symbol2)
        {
            return symbol1.CompareTo(symbol2);
        }
    }


    /// <summary>
    /// 按楼层高度排序
    /// </summary>
    public class ViewPlanCompare : IComparer<ViewPlan>
    {
        /// <summary>
        /// Views are ranked by their generating level through the same Level CompareTo extension
        /// that LevelCompare uses.
        /// </summary>
        public int Compare(ViewPlan view1, ViewPlan view2)
        {
            return view1.GenLevel.CompareTo(view2.GenLevel);
        }
    }

    /// <summary>
    /// 按层数及厚度由小到大排序
    /// </summary>
    public class WallTypeCompare : IComparer<WallType>
    {
        public int Compare(WallType wallType1, WallType wallType2)
        {
            // Layer count decides first and width is consulted only when counts match, e.g. a
            // 2-layer type of width 0.3 sorts after a 1-layer type of width 1.0 because 2 > 1.
            if (wallType1.GetLayerCount() == wallType2.GetLayerCount())
            {
                // Widths within the IsEqual tolerance return 0, so near-identical thicknesses sort
                // as ties.
                if (wallType1.Width.IsEqual(wallType2.Width))
                {
                    return 0;
                }
                if (wallType1.Width > wallType2.Width)
                {
                    return 1;
                }
                return -1;
            }

            if (wallType1.GetLayerCount() > wallType2.GetLayerCount())
                return 1;
            return -1;
        }
    }

    /// <summary>
    /// 按层数及厚度由小到大排序
    /// </summary>
    public class FloorTypeCompare : IComparer<FloorType>
    {
        public int Compare(FloorType floorType1, FloorType floorType2)
        {
            if (floorType1.GetLayerCount() == floorType2.GetLayerCount())
            {
                // Same scheme as WallTypeCompare, but the thickness comes from the GetFloorThick
                // extension rather than Width.
                if (floorType1.GetFloorThick().IsEqual(floorType2.GetFloorThick()))
                {
                    return 0;
                }
                if (floorType1.GetFloorThick() > floorType2.GetFloorThick())
                {
                    return 1;
                }
                return -1;
            }

            if (floorType1.GetLayerCount() > floorType2.GetLayerCount())
                return 1;
            return -1;
        }
    }

} 
