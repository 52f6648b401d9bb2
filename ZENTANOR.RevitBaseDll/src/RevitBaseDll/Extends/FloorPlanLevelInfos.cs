/*
 * Adds to LevelInfos the floor plan views that belong to its levels, for a given view type. The
 * first constructor looks up each view through ViewInfos.FindByLevel and chains to the second,
 * which stores them. FloorPlans follows the order of the levels array one to one, and the
 * navigation members find a plan's position by element Id with IndexOf and step to the
 * neighbouring entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 所有典型楼层平面标高的信息
    /// </summary>
    public class FloorPlanLevelInfos : LevelInfos
    {
        /// <summary>
        /// 视图类型
        /// </summary>
        public ViewTypeT ViewTypeT { get; private set; }

        /// <summary>
        /// 构造标高楼层平面
        /// </summary>
        /// <param name="viewInfos"></param>
        /// <param name="viewTypeT"></param>
        /// <param name="levels"></param>
        /// <param name="baseLevel"></param>
        /// <param name="topLevel"></param>
        /// <param name="genLevel"></param>
        public FloorPlanLevelInfos(ViewInfos viewInfos, ViewTypeT viewTypeT, Level[] levels, Level baseLevel, Level topLevel, Level genLevel)
            : this(GetFloorPlans(viewInfos, levels, viewTypeT), viewInfos.FindByLevel(baseLevel, viewTypeT), viewInfos.FindByLevel(topLevel, viewTypeT), viewInfos.FindByLevel(genLevel, viewTypeT), 
            levels, baseLevel, topLevel, genLevel)
        {
            // The chained constructor has already derived ViewTypeT from genFloorPlan. It is
            // overwritten here with the type that was requested.
            this.ViewTypeT = viewTypeT;
        }

        /// <summary>
        /// 构造标高楼层平面
        /// </summary>
        /// <param name="floorPlans"></param>
        /// <param name="baseFloorPlan"></param>
        /// <param name="topFloorPlan"></param>
        /// <param name="genFloorPlan"></param>
        /// <param name="levels"></param>
        /// <param name="baseLevel"></param>
        /// <param name="topLevel"></param>
        /// <param name="genLevel"></param>
        public FloorPlanLevelInfos(ViewPlan[] floorPlans, ViewPlan baseFloorPlan, ViewPlan topFloorPlan, ViewPlan genFloorPlan, Level[] levels, Level baseLevel, Level topLevel, Level genLevel)
            : base(levels, baseLevel, topLevel, genLevel)
        {
            this.ViewTypeT = genFloorPlan.GetViewTypeT();

            FloorPlans = floorPlans;
            BaseFloorPlan = baseFloorPlan;
            GenFloorPlan = genFloorPlan;
            TopFloorPlan = topFloorPlan;
        }

        /// <summary>
        /// 获取所有楼层平面视图集合
        /// </summary>
        /// <param name="viewInfos"></param>
        /// <param name="levels"></param>
        /// <param name="viewTypeT"></param>
        /// <returns></returns>
        public static ViewPlan[] GetFloorPlans(ViewInfos viewInfos, Level[] levels, ViewTypeT viewTypeT)
        {
            // The method throws on the first level that has no plan of the given type, so a
            // returned array always has one plan per level, in the same order.
            List<ViewPlan> fls = new List<ViewPlan>();
            ViewPlan fl = null;
            foreach (var item in levels)
            {
                fl = viewInfos.FindByLevel(item, viewTypeT);
                if (fl == null)
                {
                    throw new Exception("数据异常，未发现对应标高的楼层平面！");
                }
                fls.Add(fl);
            }
            return fls.ToArray();
        }

        #region 楼层平面操作

        /// <summary>
        /// 所有楼层平面
        /// </summary>
        public ViewPlan[] FloorPlans { get; private set; }

        /// <summary>
        /// 终始层楼层平面
        /// </summary>
        public ViewPlan BaseFloorPlan { get; private set; }

        /// <summary>
        /// 顶层楼层平面
        /// </summary>
        public ViewPlan TopFloorPlan { get; private set; }

        /// <summary>
        /// 此标高层楼层平面
        /// </summary>
        public ViewPlan GenFloorPlan { get; private set; }

        /// <summary>
        /// 指定指定的项目在集合中的位置
        /// </summary>
        /// <param name="floorPlan"></param>
        /// <returns></returns>
        public int IndexOf(ViewPlan floorPlan)
        {

            // A null list or a null plan gives -1, the same as a plan that is not in the list.
            if (FloorPlans == null || floorPlan == null)
            {
                return -1;
            }
            int index = 0;
            foreach (var item in FloorPlans)
            {
                // Plans are matched by element Id rather than by reference, so different wrapper
                // objects for the same view still match.
                if (item.Id == floorPlan.Id)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// 获取当前标高楼层平面索引
        /// </summary>
        public int GenFloorPlanIndex { get { return IndexOf(GenFloorPlan); } }

        /// <summary>
        /// 获取前一层楼层平面
        /// </summary>
        public ViewPlan PreFloorPlan
        {
            get
            {
                int index = IndexOf(GenFloorPlan);
                // A check of index > 0 covers both -1 (not found) and 0 (the first plan, which has
                // no predecessor).
                if (index > 0)
                {
                    return FloorPlans[index - 1];
                }
                return null;
            }
        }

        /// <summary>
        /// 获取前一层平面
        /// </summary>
        /// <param name="curFloorPlan"></param>
        /// <returns></returns>
        public ViewPlan GetPreFloorPlan(ViewPlan curFloorPlan)
        {
            // This works like PreFloorPlan, but for any given plan. For example, with four plans
            // and curFloorPlan at index 2, it returns the plan at index 1.
            int index = IndexOf(curFloorPlan);
            if (index > 0)
            {
                return FloorPlans[index - 1];
            }
            return null;
        }

        /// <summary>
        /// 是否为首个楼层平面
        /// </summary>
        /// <param name="curFloorPlan"></param>
        /// <returns></returns>
        public bool IsFirstFloorPlan(ViewPlan curFloorPlan)
        {
            int index = IndexOf(curFloorPlan);
            // A plan that is not found gives -1, so the result is false.
            if (index == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为最后一个楼层平面
        /// </summary>
        /// <param name="curFloorPlan"></param>
        /// <returns></returns>
        public bool IsLastFloorPlan(ViewPlan curFloorPlan)
        {
            int index = IndexOf(curFloorPlan);
            // The found position is compared with the last index. With four plans, index 3 gives
            // true.
            if (index == FloorPlans.Length - 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取下一层楼层平面
        /// </summary>
        public ViewPlan NextFloorPlan
        {
            get
            {
                int index = IndexOf(GenFloorPlan);
                // Both bounds are checked: -1 means not found, and the last index has no
                // successor. For example, with three plans and GenFloorPlan at index 2, the result
                // is null.
                if (index >= 0 && index < FloorPlans.Length - 1)
                {
                    return FloorPlans[index + 1];
                }
                return null;
            }
        }

        /// <summary>
        /// 获取下一层平面
        /// </summary>
        /// <param name="curFloorPlan"></param>
        /// <returns></returns>
        public ViewPlan GetNextFloorPlan(ViewPlan curFloorPlan)
        {
            int index = IndexOf(curFloorPlan);
            // This works like NextFloorPlan, but for any given plan. For example, with three plans
            // and curFloorPlan at index 0, it returns the plan at index 1.
            if (index >= 0 && index < FloorPlans.Length - 1)
            {
                return FloorPlans[index + 1];
            }
            return null;
        }

        #endregion

    }
}
