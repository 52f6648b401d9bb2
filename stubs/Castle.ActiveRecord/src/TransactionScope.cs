// Part of the ActiveRecord replacement (Castle.ActiveRecord), written from its callers: record
// calls made inside the scope share one NHibernate session and transaction.
using System;
using NHibernate;

namespace Castle.ActiveRecord
{
    /// <summary>
    /// Commits on Dispose unless VoteRollBack was called; a rollback undoes every record call
    /// made inside the scope.
    /// </summary>
    public class TransactionScope : IDisposable
    {
        [ThreadStatic]
        private static TransactionScope t_Current;

        private readonly TransactionScope m_Parent;
        private readonly ISession m_Session;
        private readonly ITransaction m_Transaction;
        private bool m_RollBack;
        private bool m_Disposed;

        public TransactionScope()
        {
            m_Session = ActiveRecordStarter.Factory.OpenSession();
            m_Transaction = m_Session.BeginTransaction();
            m_Parent = t_Current;
            t_Current = this;
        }

        internal static TransactionScope Current
        {
            get { return t_Current; }
        }

        internal ISession Session
        {
            get { return m_Session; }
        }

        internal ITransaction Transaction
        {
            get { return m_Transaction; }
        }

        /// <summary>Writes the changes made so far in the scope to the database.</summary>
        public void Flush()
        {
            m_Session.Flush();
        }

        public void VoteCommit()
        {
        }

        public void VoteRollBack()
        {
            m_RollBack = true;
        }

        public void Dispose()
        {
            if (m_Disposed)
                return;
            m_Disposed = true;
            t_Current = m_Parent;
            try
            {
                if (m_RollBack)
                    m_Transaction.Rollback();
                else
                    m_Transaction.Commit();
            }
            finally
            {
                m_Session.Dispose();
            }
        }
    }
}
