// Part of the ActiveRecord replacement (Castle.ActiveRecord), written from its callers: LINQ over
// the records through NHibernate's LINQ provider.
using System.Linq;
using NHibernate.Linq;

namespace Castle.ActiveRecord.Framework
{
    public static class ActiveRecordLinq
    {
        /// <summary>
        /// A query over the records of T. It runs when enumerated, in the current TransactionScope's
        /// session, else in a session opened for it.
        /// </summary>
        public static IQueryable<T> AsQueryable<T>()
        {
            return SessionRunner.OpenForQuery().Query<T>();
        }
    }
}
