/*
 * Generic static helpers over the non-generic ActiveRecordBase: each passes typeof(T) to the
 * type-taking method and casts the result to T or T[].
 */
using System.Web; 

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
	public abstract class ZentanorRecordBaseSQLite : ActiveRecordBase
    {
        public static void DeleteAll<T>()
        {
            DeleteAll(typeof(T));
        }

        public static T[] FindAll<T>()
        {
            return (T[])FindAll(typeof(T));
        }

        public static T Find<T>(object id)
        {
            return (T)FindByPrimaryKey(typeof(T), id);
        }

    }
}
