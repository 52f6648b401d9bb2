// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>A part of the open transaction that can be rolled back on its own.</summary>
    public class SubTransaction : IDisposable
    {
        private readonly Document document;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        private int mark;

        public SubTransaction(Document document)
        {
            this.document = document;
        }

        public TransactionStatus Start()
        {
            if (document.openTransaction == null) { throw new InvalidOperationException("A sub-transaction needs an open transaction."); }
            mark = document.UndoMark;
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit()
        {
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus RollBack()
        {
            document.UndoTo(mark);
            status = TransactionStatus.RolledBack;
            return status;
        }

        public TransactionStatus GetStatus() { return status; }

        public void Dispose()
        {
            if (status == TransactionStatus.Started) { RollBack(); }
        }
    

        /// <summary>Whether a sub-transaction was started (committed or rolled back since, or not).</summary>
        public bool HasStarted() { return status != TransactionStatus.Uninitialized; }
}
}
