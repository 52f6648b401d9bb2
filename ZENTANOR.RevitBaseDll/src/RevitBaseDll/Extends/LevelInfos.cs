/*
 * Holds an array of levels with the base, top and reference (GenLevel) levels, and answers
 * neighbour, search and interval questions over it. Neighbours follow the order of the array as
 * given, and IndexOf finds a level by elevation rather than by identity. That lookup feeds
 * GenLevelIndex, PreLevel, NextLevel, the Get…Level methods and the first/last tests. All state is
 * set once in the constructor; the array-based properties build a new array on each get.
 */
namespace ZENTANOR.RevitBaseDll.Extends
{
    using Autodesk.Revit.DB;
    using System;
    using System.Linq;
    using ZENTANOR.DotNetDll;

    /// <summary>
    /// 标高信息类
    /// </summary>
    public class LevelInfos
    {
        /// <summary>
        /// 标高信息类构造函数
        /// </summary>
        /// <param name="levels">所有标高集合</param>
        /// <param name="baseLevel">底层</param>
        /// <param name="topLevel">顶层</param>
        /// <param name="genLevel">参考层</param>
        public LevelInfos(Level[] levels, Level baseLevel, Level topLevel, Level genLevel)
        {
            this.Levels = levels;
            this.BaseLevel = baseLevel;
            this.TopLevel = topLevel;
            this.GenLevel = genLevel;
        }

        /// <summary>
        /// 获取标高集合
        /// </summary>
        public Level[] Levels { get; private set; }

        /// <summary>
        /// 获取不包含室外地坪的标高集合
        /// </summary>
        public Level[] LevelsNoGroundLevel 
        {
            get
            {
                // A copy is filtered, so Levels itself is never changed.
                var levels = new System.Collections.Generic.List<Level>(this.Levels);
                // Levels whose name contains "室外地坪" anywhere are dropped.
                levels.RemoveAll(p => p.Name.IndexOf("室外地坪") > -1);
                return levels.ToArray();
            }
        }

        /// <summary>
        /// 标高显示Model
        /// </summary>
        public LevelDisplay[] LevelDisplays
        {
            get
            {
                var list = new System.Collections.Generic.List<LevelDisplay>();
                foreach (Level level in this.Levels)
                {
                    // New LevelDisplay wrappers are created on every read.
                    list.Add(new LevelDisplay(level));
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// 获取指定标高的索引
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int IndexOf(Level level)
        {
            if (this.Levels == null || level == null) return -1;

            int index = 0;
            foreach (Level lev in this.Levels)
            {
                // Levels are matched by elevation with IsEqual, so a level from another source at
                // the same height is found, and when two levels share an elevation the first index
                // is returned.
                if (level.Elevation.IsEqual(lev.Elevation)) return index;
                index += 1;
            }
            return -1;
        }

        /// <summary>
        /// 获取底标高
        /// </summary>
        public Level BaseLevel { get; private set; }

        /// <summary>
        /// 获取顶标高
        /// </summary>
        public Level TopLevel { get; private set; }

        /// <summary>
        /// 参考标高
        /// </summary>
        public Level GenLevel { get; private set; }

        /// <summary>
        /// 指定名称的标高
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="isMatchAll"></param>
        /// <returns></returns>
        public Level FindLevel(string strName, bool isMatchAll)
        {
            if (this.Levels == null) return null;
            foreach (Level level in this.Levels)
            {
                // isMatchAll true needs an exact name; false accepts the first level whose name
                // contains strName. Either way the earliest level in array order wins.
                if (isMatchAll)
                {
                    if (level.Name == strName)
                    {
                        return level;
                    }
                }
                else
                {
                    if (level.Name.IndexOf(strName) > -1)
                    {
                        return level;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 参考楼层对应的索引
        /// </summary>
        /// <returns></returns>
        public int GenLevelIndex
        {
            get 
            {
                // Returns -1 when GenLevel is null or no level shares its elevation.
                return this.IndexOf(this.GenLevel);
            }
        }

        /// <summary>
        /// 前一楼层(index - 1)
        /// </summary>
        public Level PreLevel
        {
            get
            {
                int index = this.IndexOf(this.GenLevel);
                // Gives null when GenLevel is the first level or has no index.
                if (index > 0)
                {
                    return this.Levels[index - 1];
                }

                return null;
            }
        }

        /// <summary>
        /// 获取指定标高的前一个标高,没有返回为空(索引(Index - 1))
        /// </summary>
        /// <param name="curLevel"></param>
        /// <returns></returns>
        public Level GetPreLevel(Level curLevel)
        {
            int index = this.IndexOf(curLevel);
            if (index > 0)
            {
                return this.Levels[index - 1];
            }

            return null;
        }

        public bool IsFirstLevel(Level curLevel)
        {
            int index = this.IndexOf(curLevel);
            if (index == 0)
            {
                return true;
            }

            return false;
        }

        public bool IsLastLevel(Level curLevel)
        {
            int index = this.IndexOf(curLevel);
            // With 5 levels the last index is 4, so only a level at the top elevation gives true.
            if (index == this.Levels.Length - 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 向上一层楼层,没有返回为空(索引(Index + 1))
        /// </summary>
        public Level NextLevel
        {
            get
            {
                int index = this.IndexOf(this.GenLevel);
                if (index < this.Levels.Length - 1)
                {
                    return this.Levels[index + 1];
                }

                return null;
            }
        }

        /// <summary>
        /// 获取指定标高的后一个标高,没有返回为空(索引(Index + 1))
        /// </summary>
        /// <param name="curLevel"></param>
        /// <returns></returns>
        public Level GetNextLevel(Level curLevel)
        {
            int index = this.IndexOf(curLevel);
            if (index < this.Levels.Length - 1)
            {
                return this.Levels[index + 1];
            }

            return null;
        }

        /// <summary>
        /// 获取指定标高后面N个标高,没有返回为空(索引(Index + N))
        /// </summary>
        /// <param name="curLevel"></param>
        /// <param name="intN"></param>
        /// <returns></returns>
        public Level GetNextLevelN(Level curLevel, int intN)
        {
            // A count of 1 or less takes a single step.
            if (intN <= 1)
            {
                return this.GetNextLevel(curLevel);
            }
            else
            {
                // Steps one level at a time: with levels A, B, C, D, starting at A with intN 2
                // gives C, and intN 4 gives null because a step runs past the end.
                for (int mm = 1; mm <= intN; mm++)
                {
                    curLevel = this.GetNextLevel(curLevel);
                    if (curLevel == null)
                    {
                        return null;
                    }
                }
            }
            return curLevel;
        }

        public Level GetPreLevelN(Level curLevel, int intN)
        {
            if (intN <= 1)
            {
                return this.GetPreLevel(curLevel);
            }
            else
            {
                // Mirror of GetNextLevelN going down: starting at D with intN 2 gives B, and any
                // step before the first level gives null.
                for (int mm = 1; mm <= intN; mm++)
                {
                    curLevel = this.GetPreLevel(curLevel);
                    if (curLevel == null)
                    {
                        return null;
                    }
                }
            }
            return curLevel;
        }

        /// <summary>
        /// 标高的数量
        /// </summary>
        public int Count
        {
            get
            {
                return this.Levels.Length;
            }
        }

        /// <summary>
        /// 标高区间
        /// </summary>
        public LevelBetweenInfo[] LevelBetweenInfos
        {
            get
            {
                var list = new System.Collections.Generic.List<LevelBetweenInfo>();
                // Each adjacent pair becomes one interval, so 4 levels give 3 intervals and fewer
                // than 2 give an empty array.
                if (this.Levels.Length >= 2)
                {
                    for (int i = 0; i < this.Levels.Length - 1; i++)
                    {
                        var levelLow = this.Levels[i];
                        var levelHigh = this.Levels[i + 1];
                        list.Add(new LevelBetweenInfo(levelLow, levelHigh));
                    }
                }
                return list.ToArray();
            }
        }
    }
}
