using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Geometry
{
    /// <summary>
    /// 数据排序的比较器
    /// </summary>
    public class XYZComparer:IComparer<ZentanorXYZ>
    {
        #region IComparer<ZentanorXYZ> 成员

        /// <summary>
        /// Points are ordered by z, then y, then x, and each axis counts as equal within
        /// ZentanorGeoUtil.IsEqual. For example, (9, 9, 1) sorts before (0, 0, 2) because z decides
        /// first.
        /// </summary>
        int IComparer<ZentanorXYZ>.Compare(ZentanorXYZ first, ZentanorXYZ second)
        {
            if (ZentanorGeoUtil.IsEqual(first.z, second.z))
            {
                if (ZentanorGeoUtil.IsEqual(first.y, second.y))
                {
                    if (ZentanorGeoUtil.IsEqual(first.x, second.x))
                    {
                        return 0;
                    }
                    else if (first.x > second.x)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (first.y > second.y)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (first.z > second.z)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }
}
