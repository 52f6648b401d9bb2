/*
 * Runs one piece of work at a time on a thread-pool thread and reports progress and completion
 * back through the synchronization context that was current when the run started. RunWorking marks
 * the worker busy, captures an AsyncOperation and starts WorkerThreadStart asynchronously. That
 * method raises Working on the pool thread, packs the handler's result, cancel flag or exception
 * into CompletedEventArgs, and posts OperationCompleted, which clears the flags and raises
 * Completed. ReportProgress posts ProgressChanged through the same AsyncOperation, and all three
 * events share one lazily created EventHandlerList keyed by static objects.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.ComponentModel;

namespace ZENTANOR.DotNetDll.Component
{//实现异步工作类
    /// <summary>
    /// Implements Platform-independent methods for multiple-thread.
    /// </summary>
    /// <example>
    /// <code>
    /// using System;
    /// using System.Threading;
    /// using System.ComponentModel;
    /// </code>
    /// </example>
    public class WorkerAsync : IDisposable
    {
        // Members

        private static readonly object WorkingKey = new object();
        /// <summary>
        /// Each key is a distinct object instance and EventHandlerList matches entries by
        /// reference, so the three events never share a handler chain.
        /// </summary>
        private static readonly object CompletedKey = new object();
        private static readonly object ProgressChangedKey = new object();

        /// <summary>
        /// Task id used by every overload that takes none; the IsCanceled and IsRunning overloads
        /// that accept an id return the same fields whatever id is passed.
        /// </summary>
        private static readonly string DefaultTaskId = "__DefaultTaskId";


        /// <summary>
        /// Set by CancelWorking and cleared at the start and end of a run; the worker never
        /// interrupts the handler, so a run only ends as cancelled if the Working handler polls
        /// IsCanceled and sets e.Cancel.
        /// </summary>
        private bool isCanceled;
        /// <summary>
        /// True from RunWorking until OperationCompleted runs on the captured context; while it is
        /// set, another RunWorking throws InvalidOperationException.
        /// </summary>
        private bool isRunning;
        /// <summary>
        /// Replaced by each RunWorking and holds the context that progress and completion are
        /// posted to; it stays null until the first run, which makes ReportProgress call the
        /// handlers directly.
        /// </summary>
        private AsyncOperation asyncOperation;

        /// <summary>
        /// Built once in the constructor, so every run and every post reuses the same delegate
        /// instances.
        /// </summary>
        private readonly WorkerThreadStartDelegate threadStart;
        private readonly SendOrPostCallback operationCompleted;
        private readonly SendOrPostCallback progressReporter;

        /// <summary>
        /// Created on first use by the Events property and released by Dispose.
        /// </summary>
        private EventHandlerList events;

        private bool supportCancel = true;
        private bool supportReportProgress = true;

        // Public Constructors

        public WorkerAsync()
        {
            threadStart = new WorkerThreadStartDelegate(WorkerThreadStart);
            operationCompleted = new SendOrPostCallback(OperationCompleted);
            progressReporter = new SendOrPostCallback(ProgressReporter);
        }


        // Public Events

        public event WorkingEventHandler Working
        {
            add { Events.AddHandler(WorkingKey, value); }
            remove { Events.RemoveHandler(WorkingKey, value); }
        }

        public event ChangedEventHandler ProgressChanged
        {
            add { Events.AddHandler(ProgressChangedKey, value); }
            remove { Events.RemoveHandler(ProgressChangedKey, value); }
        }

        public event CompletedEventHandler Completed
        {
            add { Events.AddHandler(CompletedKey, value); }
            remove { Events.RemoveHandler(CompletedKey, value); }
        }


        // Public Methods
        /// <summary>
        /// begin working in a new thread.
        /// </summary>
        public void RunWorking()
        {
            RunWorking(DefaultTaskId, null);
        }
        /// <summary>
        /// 有个体传入参数，开始异步工作
        /// </summary>
        /// <param name="argument">传入的个人相关参数</param>
        public void RunWorking(object argument)
        {
            RunWorking(DefaultTaskId, argument);
        }

        public virtual void RunWorking(string taskId, object argument)
        {
            if (taskId == null)
            {
                throw new ArgumentNullException("taskId");
            }

            if (IsRunning())
            {
                throw new InvalidOperationException();
            }

            // The busy flag is set and the cancel flag cleared before the work starts, so the
            // handler never sees a cancel request left from an earlier run, and a later call made
            // before completion is rejected by the check above.
            isRunning = true;
            isCanceled = false;

            // CreateOperation captures the caller's current SynchronizationContext; when
            // RunWorking is called on a UI thread, progress and completion callbacks run on that
            // thread.
            asyncOperation = AsyncOperationManager.CreateOperation(taskId);
            // Delegate BeginInvoke runs WorkerThreadStart on a thread-pool thread and returns at
            // once; no callback or EndInvoke is used, so the outcome arrives only through the
            // Completed event.
            threadStart.BeginInvoke(taskId, argument, null, null);
        }

        /// <summary>
        /// Report current working progress.
        /// </summary>
        /// <param name="percentProgress">percent of progress, 0-100.</param>
        public void ReportProgress(int percentProgress)
        {
            ReportProgress(DefaultTaskId, percentProgress, null);
        }
        /// <summary>
        /// Report current working progress.
        /// </summary>
        /// <param name="percentProgress">percent of progress, 0-100.</param>
        /// <param name="userState">user state.</param>
        public void ReportProgress(int percentProgress, object userState)
        {
            ReportProgress(DefaultTaskId, percentProgress, userState);
        }

        public virtual void ReportProgress(string taskId, int percentProgress, object userState)
        {
            if (taskId == null)
            {
                throw new ArgumentNullException("taskId");
            }

            if (!SupportReportProgress)
            {
                SupportReportProgress = true;
            }
            ChangedEventArgs eventArgs = new ChangedEventArgs(taskId, percentProgress, userState);
            // Posting marshals the event to the context captured by RunWorking; before any run,
            // the handlers execute synchronously on the calling thread.
            if (asyncOperation != null)
            {
                asyncOperation.Post(progressReporter, eventArgs);
            }
            else
            {
                progressReporter(eventArgs);
            }
        }

        /// <summary>
        /// 取消工作
        /// </summary>
        public void CancelWorking()
        {
            if (!SupportCancel)
            {
                SupportCancel = true;
            }
            // Only raises the flag; the running Working handler decides whether to stop.
            isCanceled = true;
        }

        /// <summary>
        /// Returns the events list.
        /// </summary>
        protected EventHandlerList Events
        {
            get
            {
                // Because the list is created on demand, a subscription or raise after Dispose
                // starts a new, empty list.
                if (events == null)
                {
                    events = new EventHandlerList();
                }
                return events;
            }
        }

        /// <summary>
        /// judge working canceled.
        /// </summary>
        /// <returns>true : canceled; false : not canceled</returns>
        public bool IsCanceled()
        {
            return IsCanceled(DefaultTaskId);
        }
        /// <summary>
        /// judge working canceled.
        /// </summary>
        /// <param name="taskId">main taskId</param>
        /// <returns>true : canceled; false : not canceled</returns>
        public virtual bool IsCanceled(string taskId)
        {
            // Returns the single shared flag; taskId is not consulted, so every id sees the same
            // state.
            return isCanceled;
        }

        public bool IsRunning()
        {
            return IsRunning(DefaultTaskId);
        }

        public virtual bool IsRunning(string taskId)
        {
            return isRunning;
        }


        // Public Properties

        public bool SupportReportProgress
        {
            get { return supportReportProgress; }
            set { supportReportProgress = value; }
        }

        public bool SupportCancel
        {
            get { return supportCancel; }
            set { supportCancel = value; }
        }

        // Protected Methods
        /// <summary>
        /// 工作的线程的起始点
        /// </summary>
        /// <param name="taskId">参数1</param>
        /// <param name="argument">参数2</param>
        protected virtual void WorkerThreadStart(string taskId, object argument)
        {
            object result = null;
            Exception error = null;
            bool cancelled = false;

            // An exception from a Working handler is caught here and delivered as
            // CompletedEventArgs.Error instead of escaping on the pool thread.
            try
            {
                WorkingEventArgs eventArgs = new WorkingEventArgs(taskId, argument);
                OnWorking(eventArgs);

                // When the handler sets Cancel, its Result is not read and the completion reports
                // Cancelled with a null result.
                if (eventArgs.Cancel)
                {
                    cancelled = true;
                }
                else
                {
                    result = eventArgs.Result;
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }

            CompletedEventArgs completeArgs = new CompletedEventArgs(taskId, result, error, cancelled);
            // PostOperationCompleted runs OperationCompleted on the captured context and ends the
            // AsyncOperation; this is the only call that finishes a run, so without it IsRunning
            // would stay true.
            asyncOperation.PostOperationCompleted(operationCompleted, completeArgs);
        }
        /// <summary>
        /// 向事件发送工作进度的消息
        /// </summary>
        /// <param name="arg">参数的事件参数类型</param>
        protected virtual void ProgressReporter(object arg)
        {
            // The cast relies on the argument being the ChangedEventArgs built by ReportProgress.
            OnChanged((ChangedEventArgs)arg);
        }
        /// <summary>
        /// 操作完成的时候发送完成消息
        /// </summary>
        /// <param name="arg">发送到指定事件上下文的参数类型</param>
        protected virtual void OperationCompleted(object arg)
        {
            // Flags are cleared before Completed is raised, so a Completed handler can start a new
            // run without getting InvalidOperationException.
            isRunning = false;
            isCanceled = false;

            OnCompleted((CompletedEventArgs)arg);
        }

        /// <summary>
        /// 发送对应的消息
        /// </summary>
        /// <param name="e">事件进度发送消息的类型</param>
        protected virtual void OnWorking(WorkingEventArgs e)
        {
            // The as-cast yields null when nothing is subscribed, so no event is raised; for
            // Working that means the run completes with a null result.
            WorkingEventHandler handler = Events[WorkingKey] as WorkingEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnChanged(ChangedEventArgs e)
        {
            ChangedEventHandler handler = Events[ProgressChangedKey] as ChangedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnCompleted(CompletedEventArgs e)
        {
            CompletedEventHandler handler = Events[CompletedKey] as CompletedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public virtual void Dispose()
        {
            if (events != null)
            {
                // Subscribed handlers are dropped; a run already started still completes but finds
                // no Completed handlers.
                events.Dispose();
                events = null;
            }
        }
    }
}


namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// The event's args for working.
    /// </summary>
    public class WorkingEventArgs : DoWorkEventArgs
    {
        private string _taskId;

        public WorkingEventArgs(object argument)
            : this(null, argument)
        {
        }

        /// <summary>
        /// TaskId carries the id given to RunWorking; the one-argument constructor leaves it null.
        /// </summary>
        public WorkingEventArgs(string taskId, object argument)
            : base(argument)
        {
            _taskId = taskId;
        }

        public string TaskId
        {
            get { return _taskId; }
        }
    }

    /// <summary>
    /// The event's args for progress changed.
    /// </summary>
    public class ChangedEventArgs : ProgressChangedEventArgs
    {
        private string _taskId;

        public ChangedEventArgs(int progressPercentage, object userState)
            : this(null, progressPercentage, userState)
        {
        }

        /// <summary>
        /// The taskId is the one given to ReportProgress; the shorter constructor leaves it null.
        /// </summary>
        public ChangedEventArgs(string taskId, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            _taskId = taskId;
        }

        public string TaskId
        {
            get { return _taskId; }
        }
    }

    /// <summary>
    /// The event's args for complete.
    /// </summary>
    public class CompletedEventArgs : RunWorkerCompletedEventArgs
    {
        private string _taskId;

        public CompletedEventArgs(object result, Exception error, bool cancelled)
            : this(null, result, error, cancelled)
        {
        }

        /// <summary>
        /// The taskId is the one the run was started with; the shorter constructor leaves it null.
        /// </summary>
        public CompletedEventArgs(string taskId, object result, Exception error, bool cancelled)
            : base(result, error, cancelled)
        {
            _taskId = taskId;
        }

        public string TaskId
        {
            get { return _taskId; }
        }
    }
}
