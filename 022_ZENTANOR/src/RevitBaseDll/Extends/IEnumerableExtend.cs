using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 非泛型集合（Revit 的数组、集合等）扩展
    /// </summary>
    public static class IEnumerableExtend
    {
        /// <summary> 元素个数 </summary>
        public static int GetCount(this IEnumerable source)
        {
            return source.Cast<object>().Count();
        }

        /// <summary> 转换为 T 的列表 </summary>
        public static List<T> ToList<T>(this IEnumerable source)
        {
            return source.Cast<T>().ToList();
        }
    }
}
