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

        /// <summary> 第 index 个元素（转换为 T）；超出范围时为 T 的默认值 </summary>
        public static T GetByIndexT<T>(this IEnumerable source, int index)
        {
            return source.Cast<T>().Skip(index).FirstOrDefault();
        }

        /// <summary> 第 index 个元素；超出范围时为 T 的默认值 </summary>
        public static T GetByIndexT<T>(this IEnumerable<T> source, int index)
        {
            return source.Skip(index).FirstOrDefault();
        }

        /// <summary> 逐个元素由 converter 转换为新对象 </summary>
        public static IEnumerable<T> CastNew<T>(this IEnumerable source, System.Func<object, T> converter)
        {
            return source.Cast<object>().Select(converter);
        }

        /// <summary> 转换为 T 的数组 </summary>
        public static T[] GetArraryT<T>(this IEnumerable source)
        {
            return source.Cast<T>().ToArray();
        }

        /// <summary> 转换为 object 数组 </summary>
        public static object[] GetArrary(this IEnumerable source)
        {
            return source.Cast<object>().ToArray();
        }
    }
}
