// Part of the ActiveRecord replacement (Castle.ActiveRecord): runs one record call in the session
// of the current TransactionScope, or else in a session and transaction of its own.
using System;
using NHibernate;

namespace Castle.ActiveRecord
{
    internal static class SessionRunner
    {
        public static TResult Run<TResult>(Func<ISession, TResult> work)
        {
            TransactionScope scope = TransactionScope.Current;
            if (scope != null)
            {
                TResult result = work(scope.Session);
                scope.Session.Flush();
                return result;
            }
            using (ISession session = ActiveRecordStarter.Factory.OpenSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                TResult result = work(session);
                tx.Commit();
                return result;
            }
        }

        public static void Run(Action<ISession> work)
        {
            Run<object>(session => { work(session); return null; });
        }

        /// <summary>
        /// Sessions opened for LINQ queries. A query holds its session only weakly, so they are
        /// kept here until the query is read.
        /// </summary>
        private static readonly System.Collections.Generic.List<ISession> querySessions = new System.Collections.Generic.List<ISession>();

        /// <summary>
        /// A session for a query that is read later (LINQ): the scope's, else a new one that
        /// stays open for that query.
        /// </summary>
        public static ISession OpenForQuery()
        {
            TransactionScope scope = TransactionScope.Current;
            if (scope != null)
                return scope.Session;
            ISession session = ActiveRecordStarter.Factory.OpenSession();
            lock (querySessions)
            {
                querySessions.RemoveAll(s => !s.IsOpen);
                querySessions.Add(session);
            }
            return session;
        }
    }
}
