// Part of the plain stand-in of the host's API, written from the project's callers.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A named change to a document: Start, then Commit (keep the changes) or RollBack (undo them).
    /// One transaction at a time per document; disposing a started one rolls it back.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Document document;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        private int mark;
        private FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();

        public Transaction(Document document, string name)
        {
            this.document = document;
            Name = name;
        }

        public Transaction(Document document) : this(document, string.Empty)
        {
        }

        public string Name { get; private set; }

        public TransactionStatus Start()
        {
            if (status == TransactionStatus.Started || document.openTransaction != null)
            {
                throw new InvalidOperationException("A transaction is already open in the document.");
            }
            document.openTransaction = this;
            mark = document.UndoMark;
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit()
        {
            if (status != TransactionStatus.Started) { throw new InvalidOperationException("The transaction has not been started."); }
            // The stand-in raises no failures of its own; a preprocessor sees an empty list.
            if (failureHandlingOptions.Preprocessor != null)
            {
                failureHandlingOptions.Preprocessor.PreprocessFailures(new FailuresAccessor(new System.Collections.Generic.List<FailureMessageAccessor>()));
            }
            document.openTransaction = null;
            document.ForgetUndoIfClosed();
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus RollBack()
        {
            if (status != TransactionStatus.Started) { throw new InvalidOperationException("The transaction has not been started."); }
            document.UndoTo(mark);
            document.openTransaction = null;
            document.ForgetUndoIfClosed();
            status = TransactionStatus.RolledBack;
            return status;
        }

        public TransactionStatus GetStatus() { return status; }
        public FailureHandlingOptions GetFailureHandlingOptions() { return failureHandlingOptions; }
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { failureHandlingOptions = options; }
        /// <summary>Whether the transaction is open: started and not yet committed or rolled back (the project's callers commit or roll back only when it is).</summary>
        public bool HasStarted() { return status == TransactionStatus.Started; }
        public bool HasEnded() { return status == TransactionStatus.Committed || status == TransactionStatus.RolledBack; }

        public void Dispose()
        {
            if (status == TransactionStatus.Started) { RollBack(); }
        }
    

        /// <summary>Starts the transaction under the name.</summary>
        public TransactionStatus Start(string transactionName)
        {
            Name = transactionName;
            return Start();
        }
}
}
