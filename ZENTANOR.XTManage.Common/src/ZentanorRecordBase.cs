/*
 * Lets a subclass call DeleteAll() with no arguments, deleting every row of T's table.
 */
using System.Web; 

using Castle.ActiveRecord;

namespace ZENTANOR.XTManage.Common
{
	public abstract class ZentanorRecordBase<T>:ActiveRecordBase<T> where T:class
	{

        public static void DeleteAll()
        {
            DeleteAll(typeof(T));
        }
	}
}
