/*
 * Reads and edits Revit levels: it orders them by elevation, chooses the level whose band holds a
 * Z value, looks up levels and level types by name or id, builds level summaries for the active
 * view, sets plan view ranges, and deletes levels that no element references. GetLevels is the
 * shared source and returns all levels sorted with LevelCompare; GetLevels2 reverses that list,
 * the name lookup and the first GetLevelInfos build on it, and the floor-data summary sorts with
 * the same comparer. The band search expects that sorted order. SetViewPlanRange works on
 * ExternalDataWrapper.Current.Doc, while the other methods use the document passed in or the
 * level's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 标高扩展方法类
    /// </summary>
    public static class LevelExtend
    {
        /// <summary>
        /// 比较器
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="level2"></param>
        /// <returns></returns>
        public static int CompareTo(this Level level1, Level level2)
        {
            // Elevations equal within the IsEqual tolerance compare as 0 before the strict > test,
            // so near-identical levels are not ordered against each other.
            if (level1.Elevation.IsEqual(level2.Elevation))
            {
                return 0;
            }
            else
            {
                if (level1.Elevation > level2.Elevation)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
        /// <summary>
        /// 根据ZValue,获取标高(ZValue属于标高level和level.后一个标高之间)
        /// </summary>
        /// <param name="dZ"></param>
        /// <param name="dOffset"></param>
        /// <param name="listLevel"></param>
        /// <returns></returns>
        public static Level GetLevel(this IList<Level> listLevel, double dZ, out double dOffset)
        {
            // listLevel must be non-empty and sorted by rising elevation. The scan runs from the
            // top down to index 1 and takes the first level whose elevation dZ reaches under
            // IsThanEq; if none does, the lowest level stays, even for a dZ below it. Example with
            // elevations 0, 10 and 20: dZ 12 fails at 20, passes at 10 and returns that level with
            // offset 2, while dZ -5 returns the level at 0 with offset -5.
            Level level = listLevel[0];

            for (int i = listLevel.Count - 1; i > 0; i--)//循环所有的标高
            {
                Level levelOne = listLevel[i];

                if (dZ.IsThanEq(levelOne.Elevation))//如果dZ>Level.Elevation
                {
                    level = levelOne;
                    break;
                }
            }

            // The offset is measured from the chosen level, so it is negative when dZ lies below
            // the lowest level.
            dOffset = dZ - level.Elevation;//计算偏移值

            return level;
        }
        /// <summary>
        /// 根据ZValue,获取标高(ZValue属于标高level和level.后一个标高之间)
        /// </summary>
        /// <param name="dZ"></param>
        /// <param name="top"></param>
        /// <param name="listLevel"></param>
        /// <returns></returns>
        public static Level GetLevel(this List<Level> listLevel, double dZ, out Level top)
        {
            Level level = null;
            top = null;

            double dOffset = 0;

            level = listLevel.GetLevel(dZ, out dOffset);

            // top is the next level up in the list; for the highest level it is that level itself,
            // so it is never null for a non-empty list. Example: elevations 0, 10 and 20 with dZ
            // 25 give level 20 and top 20.
            int nIndex = listLevel.IndexOf(level);
            if (nIndex < listLevel.Count - 1)
            {
                top = listLevel[nIndex + 1];
            }
            else
            {
                top = level;
            }

            return level;
        }
        /// <summary>
        /// 根据标高名称,获取标高
        /// </summary>
        /// <param name="doc">当前项目文档</param>
        /// <param name="strLevelName">标高名称</param>
        /// <returns>查找成功返回标高,否则返回null</returns>
        public static Level GetLevel(this Document doc, string strLevelName)
        {
            Level level = null;

            // Searches in GetLevels order with an exact, case-sensitive == test, so among levels
            // sharing a name the first in that order wins; the result is null when none match.
            List<Level> listLevel = doc.GetLevels();//获取该项目下的所有标高
            foreach (Level levelTemp in listLevel)//循环标高
            {
                if (levelTemp.Name == strLevelName)//如果标高名等于strLevelName
                {
                    level = levelTemp;
                    break;
                }
            }

            return level;
        }
        /// <summary>
        /// 根据ID获取标高
        /// </summary>
        /// <param name="doc">当前活动文档</param>
        /// <param name="id">标高ID</param>
        /// <returns>标高对象</returns>
        public static Level GetLevel(this Document doc, ElementId id)
        {
            // The as cast yields null both when the id finds nothing and when it finds an element
            // that is not a Level.
            return doc.GetElement(id) as Level;
        }
        /// <summary>
        /// 获取项目中的所有标高
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Level> GetLevels(this Document doc)
        {
            List<Level> listLevel = null;

            listLevel =
                doc.FilterElements<Level>();
            // Sorted in place with LevelCompare; GetLevels2 and the band search rely on this
            // order.
            listLevel.Sort(new LevelCompare());

            return listLevel;
        }
        /// <summary>
        /// 倒序排序
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<Level> GetLevels2(this Document doc)
        {
            List<Level> listLevel = doc.GetLevels();
            // Reverses the GetLevels order in place.
            listLevel.Reverse();

            return listLevel;
        }
        /// <summary>
        /// 获取levelType
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static List<LevelType> GetLevelTypes(this Document doc)
        {
            return doc.FilterElements<LevelType>();
        }
        /// <summary>
        /// 获取levelType
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static LevelType GetLevelType(this Document doc, string strName)
        {
            LevelType levelType = null;

            List<LevelType> levelTypes = doc.GetLevelTypes();

            // Takes the first level type with an exactly equal name; the result is null when none
            // matches.
            int nIndex = levelTypes.FindIndex(p => p.Name == strName);
            if (nIndex > -1)
            {
                levelType = levelTypes[nIndex];
            }
            return levelType;
        }
        /// <summary>
        /// 获取ViewInfos
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static ViewInfos GetViewInfos(this Document doc)
        {
            return new ViewInfos(doc);
        }
        /// <summary>
        /// 获取LevelInfos
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static LevelInfos GetLevelInfos(this Document doc)
        {
            Level floor1 = null;
            Level floor2 = null;
            Level top = null;

            IList<Level> levels = GetLevels(doc);

            //排序后的标记底标高学都在这里显示
            SortedList<double, Level> hashtableLevels = new SortedList<double, Level>();
            // The SortedList is keyed on the raw elevation, so a level whose elevation exactly
            // equals an earlier one is dropped, keeping the first in GetLevels order; levels that
            // differ only slightly both stay.
            foreach (Level level in levels)
            {
                if (!hashtableLevels.ContainsKey(level.Elevation))
                {
                    hashtableLevels.Add(level.Elevation, level);//这样一来将项目中标高按高度排序
                }
            }
            if (hashtableLevels.Count > 0)
            {
                // floor1 is the lowest and floor2 the highest kept level; with a single level both
                // are that level, and with none both stay null.
                floor1 = hashtableLevels[hashtableLevels.Keys[0]];
                floor2 = hashtableLevels[hashtableLevels.Keys[hashtableLevels.Keys.Count - 1]];
            }

            if (doc.ActiveView != null)
            {
                // top is the active view's generating level, which is null for views not tied to a
                // level.
                top = doc.ActiveView.GenLevel;
            }

            return new LevelInfos(hashtableLevels.Values.ToArray(), floor1, floor2, top);
        }
        /// <summary>
        /// 获取LevelInfos
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="floorData"></param>
        /// <param name="viewTypeT"></param>
        /// <returns></returns>
        public static FloorPlanLevelInfos GetLevelInfos(this Document doc, FloorData floorData, ViewTypeT viewTypeT)
        {
            Level floor1 = null;
            Level floor2 = null;

            Level genLevel = null;
            if (doc.ActiveView != null)
            {
                genLevel = doc.ActiveView.GenLevel;
            }

            // A null active view or a view with no generating level finds no level data, so the
            // result is null.
            LevelFloorData level = genLevel == null ? null : floorData.LevelData.Find(p => p.LevelName == genLevel.Name);
            if (level == null)
            {
                return null;
            }

            ViewInfos viewInfos = doc.GetViewInfos();

            List<Level> levels = new List<Level>();
            // The active view's level is matched in floorData by name only; every level listed in
            // floorData must then have a plan of viewTypeT, or the whole result is null.
            foreach (LevelFloorData levelData in floorData.LevelData)
            {
                // Each LevelId is turned into an ElementId and fetched as a Level, and
                // ViewInfos.FindByLevel looks up that level's plan of the requested type.
                Level levelTemp = doc.GetElementT<Level>(new ElementId(levelData.LevelId));
                ViewPlan viewPlan = viewInfos.FindByLevel(levelTemp, viewTypeT);
                if (viewPlan == null)
                {
                    return null;
                }

                levels.Add(levelTemp);
            }

            // Sorted with LevelCompare; floor2 is set only when there are at least two levels, so
            // a single level leaves it null, unlike in the other overload.
            levels.Sort(new LevelCompare());
            if (levels.Count > 0)
            {
                floor1 = levels[0];
            }

            if (levels.Count > 1)
            {
                floor2 = levels[levels.Count - 1];
            }

            if (genLevel != null && levels.Count > 0)
            {
                // The generating level must also be among the listed levels by element id, not
                // just by name, or null is returned.
                if (levels.FindIndex(p => p.Id == genLevel.Id) < 0)
                {
                    return null;
                }
            }

            return new FloorPlanLevelInfos(viewInfos, viewTypeT, levels.ToArray(), floor1, floor2, genLevel);
        }
        /// <summary>
        /// 设置标高视图
        /// </summary>
        /// <param name="level"></param>
        public static void SetViewPlanRange(this Level level, bool isWF)
        {
            // Any exception, such as a rejected range or a missing transaction, is swallowed, so
            // views after the failing one are left unchanged and the caller gets no signal.
            try
            {
                // Collects the floor and ceiling plans in the wrapper's current document whose
                // generating level has this level's id; the ids are compared through their string
                // form.
                List<ViewPlan> viewplans = ExternalDataWrapper.Current.Doc.FilterElements<ViewPlan>();
                viewplans.RemoveAll(p => p.ViewType != ViewType.CeilingPlan && p.ViewType != ViewType.FloorPlan);
                viewplans.RemoveAll(p => p.GenLevel == null || (level.Id).ToString() != p.GenLevel.Id.ToString());

                if (viewplans.Count > 0)
                {
                    foreach (ViewPlan viewplan in viewplans)
                    {
                        PlanViewRange planViewRange = viewplan.GetViewRange();

                        double dTopOffset = 1200d.ConvertToAPI();
                        double dCutOffset = 1000d.ConvertToAPI();
                        double dBottomOffset = (-100d).ConvertToAPI();
                        double dDepth = (-100d).ConvertToAPI();

                        // isWF is tested first, so even for ceiling plans it only lowers the cut
                        // to 900 and keeps the other defaults; the ceiling values apply only when
                        // isWF is false.
                        if (isWF)
                        {
                            dCutOffset = (900d).ConvertToAPI();
                        }
                        else if (viewplan.ViewType == ViewType.CeilingPlan)
                        {
                            // Ceiling-plan values are offsets from the same level they are
                            // applied to below.
                            dTopOffset = -(200d).ConvertToAPI();
                            dCutOffset = 0d;
                            dBottomOffset = 0d;
                            dDepth = -(200d).ConvertToAPI();
                        }

                        // Top, bottom and depth planes are all tied to this level, so each offset
                        // is measured from it; the cut plane keeps whatever level it already had,
                        // and only its offset is set.
                        planViewRange.SetLevelId(PlanViewPlane.TopClipPlane, level.Id);
                        planViewRange.SetLevelId(PlanViewPlane.BottomClipPlane, level.Id);
                        planViewRange.SetLevelId(PlanViewPlane.ViewDepthPlane, level.Id);

                        planViewRange.SetOffset(PlanViewPlane.TopClipPlane, dTopOffset);

                        if (dCutOffset != -1)
                        {
                            planViewRange.SetOffset(PlanViewPlane.CutPlane, dCutOffset);
                        }

                        if (dBottomOffset != -1)
                        {
                            planViewRange.SetOffset(PlanViewPlane.BottomClipPlane, dBottomOffset);
                        }

                        planViewRange.SetOffset(PlanViewPlane.ViewDepthPlane, dDepth);

                        // Writing the range changes the document and needs an open transaction.
                        viewplan.SetViewRange(planViewRange);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 获取视图
        /// </summary>
        /// <param name="level"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static View GetView(this Level level, ViewTypeT viewType)
        {
            // Uses the level's own document rather than the wrapper's.
            return level.Document.GetViewPlan(level, viewType);
        }

        /// <summary>
        /// 验证标高是否在使用中
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static bool IsUse(this Level level)
        {
            // A level counts as used only when some element's LevelId equals its id; elements with
            // a null LevelId are removed first so the Exists test never calls IsEqual on null.
            List<Element> elements = level.Document.GetAllElements(true);
            elements.RemoveAll(p => p.LevelId == null);
            return elements.Exists(p => p.LevelId.IsEqual(level.Id));
        }
        /// <summary>
        /// 删除不使用的标高
        /// </summary>
        /// <param name="levels"></param>
        /// <param name="doc"></param>
        public static void DeleteNoUseLevel(this List<Level> levels, Document doc)
        {
            // A null list does nothing. Use is tested in each level's own document, then all
            // unused levels are deleted together through doc in one Deletes call, and nothing is
            // deleted when every level is in use.
            if (levels != null)
            {
                ElementSet deleteLevels = new ElementSet();
                foreach (Level level in levels)
                {
                    if (IsUse(level) == false)
                    {
                        deleteLevels.Insert(level);
                    }
                }
                if (deleteLevels.Size > 0)
                {
                    doc.Deletes(deleteLevels);
                }
            }
        }

    }
}
