/*
 * Maps years, counted from 2014, to powers of two: 2014 is 1, 2015 is 2, and each later year
 * doubles the value. GetVersions builds a run of such values from a start year, and YearValueMaps
 * holds a fixed table of 30 years.
 */
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 应用程序配置版本的单元
    /// </summary>
    public class VersionManager
    {
        /// <summary>
        /// 无效版本
        /// </summary>
        public static readonly int Invalidate;
        private static Dictionary<int, int> m_YearValueMaps;

        /// <summary>
        /// 获取年份与数值的映射关系
        /// </summary>
        public static List<VersionYear> GetVersions(int intStartYear, int intCount)
        {
            int startYear = 2014;

            // Start years before 2014 are raised to 2014, and the count is held between 1 and 30.
            if (intStartYear < startYear)
            {
                intStartYear = startYear;
            }
            if (intCount <= 0)
            {
                intCount = 1;
            }
            if (intCount > 30)
            {
                intCount = 30;
            }
            //设置起始值
            int value = 1;//起始值为1，这绝对不可以修改
            // Leaves value at 2 to the power of (start year minus 2014). Example: start year 2016
            // gives three passes, producing 1, 2, 4, so value ends at 4.
            for (int aa = intStartYear - startYear + 1, i = 1; i <= aa; i++)
            {
                if (i == 1)
                {
                    value = 1;
                }
                else
                {
                    value *= 2;
                }
            }

            List<VersionYear> list = new List<VersionYear>();
            // Each entry after the first doubles the previous one; for start year 2016 and count
            // 3, the values are 4, 8 and 16. Only Value is set on each VersionYear.
            for (int i = 1; i <= intCount; i++)
            {
                VersionYear version = new VersionYear();
                if (i == 1)
                {
                    version.Value = value;
                }
                else
                {
                    value *= 2;
                    version.Value = value;
                }
                list.Add(version);
            }

            return list;
        }

        /// <summary>
        /// 获取数值与年份
        /// </summary>
        public static Dictionary<int, int> YearValueMaps
        {
            get
            {
                // Built once on first read: years 2014 to 2043 are mapped to values from 1 up to
                // 2^29, which is 536870912.
                if (m_YearValueMaps == null)
                {
                    int maxCount = 30;
                    int value = 1;
                    Dictionary<int, int> maps = new Dictionary<int, int>();
                    for (int i = 1; i <= maxCount; i++)
                    {
                        if (i == 1)
                        {
                            value = 1;//起始值为1，这绝对不可以修改
                        }
                        else
                        {
                            value *= 2;
                        }
                        // The key is the year and the value its power of two, so 2016 maps to 4,
                        // matching the first value GetVersions gives for 2016.
                        maps.Add(2014 + i - 1, value);
                    }
                    m_YearValueMaps = maps;
                }
                return m_YearValueMaps;
            }
        }
    }
}
