// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>Several transactions kept or undone together.</summary>
    public class TransactionGroup : IDisposable
    {
        private readonly Document document;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        private int mark;

        public TransactionGroup(Document document, string name)
        {
            this.document = document;
        }

        public TransactionGroup(Document document) : this(document, string.Empty)
        {
        }

        public TransactionStatus Start()
        {
            mark = document.UndoMark;
            document.openGroups++;
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit()
        {
            Close();
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus Assimilate()
        {
            return Commit();
        }

        public TransactionStatus RollBack()
        {
            document.UndoTo(mark);
            Close();
            status = TransactionStatus.RolledBack;
            return status;
        }

        private void Close()
        {
            document.openGroups--;
            document.ForgetUndoIfClosed();
        }

        public TransactionStatus GetStatus() { return status; }

        public void Dispose()
        {
            if (status == TransactionStatus.Started) { RollBack(); }
        }
    }
}
