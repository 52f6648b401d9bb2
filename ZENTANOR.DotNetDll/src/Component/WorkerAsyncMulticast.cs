/*
 * Runs several background jobs at the same time, one per task id. Each job's progress and
 * completion go back through the AsyncOperation created when that job was started, so those events
 * are raised on the SynchronizationContext of the starting thread. RunWorking stores or replaces
 * the id's entry and starts WorkerThreadStart through the delegate's BeginInvoke. The worker
 * raises OnWorking, then posts OperationCompleted, which clears the entry's flags and raises
 * OnCompleted. ReportProgress posts ProgressReporter through the same entry so that OnChanged is
 * raised on that context. The dictionary is only read or changed while SyncObject is held, and the
 * Working, Changed and Completed events are raised only after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace ZENTANOR.DotNetDll.Component
{
    /// <summary>
    /// 基于多任务处理的线程类(带进度报告，可以取消)
    /// </summary>
    public class WorkerAsyncMulticast : WorkerAsync
    {
        /// <summary>
        /// 异步使用到的字典
        /// </summary>
        private Dictionary<string, AsyncOperationObject> _dictionay = null;
        /// <summary>
        /// 互斥访问变量
        /// </summary>
        private readonly Object SyncObject = new Object();

        /// <summary>
        /// 构造函数，初始化数据
        /// </summary>
        public WorkerAsyncMulticast()
        {
            // Entries are kept per task id for the object's lifetime. A rerun replaces an id's
            // entry, and this class never removes one.
            _dictionay = new Dictionary<string, AsyncOperationObject>();
        }

        /// <summary>
        /// 运行线程，开始工作
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="argument">任务参数</param>
        public override void RunWorking(string taskId, object argument)
        {
            // Dictionary does not accept null keys, so a null id is rejected before the lock is
            // taken.
            if (taskId == null) throw new ArgumentNullException("taskId");

            AsyncOperationObject a = null;
            
            lock (SyncObject)
            {                
                // An id whose run has not yet reached OperationCompleted is rejected. IsRunning is
                // cleared only there, on the captured context, so a worker thread that has merely
                // finished does not free the id yet.
                if (_dictionay.ContainsKey(taskId))
                {
                    if (_dictionay[taskId].IsRunning)
                    {
                        throw new InvalidOperationException(taskId + " 的任务已经存在，并且正在运行");
                    }
                    else
                    {
                        // The old entry is read only for its three callbacks. Its flags and its
                        // already ended operation are dropped.
                        a = _dictionay[taskId];

                        // A finished entry keeps its callbacks but is replaced by one marked as
                        // running, with a new AsyncOperation, before the new run starts.
                        a = new AsyncOperationObject(AsyncOperationManager.CreateOperation(taskId), a.ThreadStart, a.OperationCompleted, a.ProgressReporter, true, false);
                        _dictionay[taskId] = a;
                        // BeginInvoke queues WorkerThreadStart on a thread-pool thread. Its first
                        // step waits on SyncObject, so it proceeds only after this call releases
                        // the lock, and then it finds the entry stored just above.
                        a.ThreadStart.BeginInvoke(taskId, argument, null, null);
                    }                                        
                }
                else
                {
                    //初始化异步操作对象
                    var asyncOperation = AsyncOperationManager.CreateOperation(taskId);
                    // Callbacks are bound once per task id and kept in the entry; each run of the
                    // id gets its own AsyncOperation and captured SynchronizationContext.
                    var threadStart = new WorkerThreadStartDelegate(WorkerThreadStart);
                    var operationCompleted = new SendOrPostCallback(OperationCompleted);
                    var progressReporter = new SendOrPostCallback(ProgressReporter);

                    // The entry starts with IsRunning true, so a second RunWorking for this id
                    // throws until the run completes.
                    _dictionay.Add(taskId, new AsyncOperationObject(asyncOperation, threadStart, operationCompleted, progressReporter, true, false));

                    threadStart.BeginInvoke(taskId, argument, null, null);
                }
            }
            
            
        }

        /// <summary>
        /// 异步更新进度
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="percentProgress">当前进度</param>
        /// <param name="userState">任务要传的参数</param>
        public override void ReportProgress(string taskId, int percentProgress, Object userState)
        {
            if (taskId == null) throw new ArgumentNullException("taskId");
            // Progress support is switched on by the first report, so it does not have to be
            // enabled before the run.
            if (!SupportReportProgress)
            {
                SupportReportProgress = true;
            }
            AsyncOperationObject item = null;
            SendOrPostCallback progressReporter = null;            
            // The event args are built before locking, so the lock covers only the dictionary
            // lookup.
            ChangedEventArgs e = new ChangedEventArgs(taskId, percentProgress, userState);
            AsyncOperation operation = null;
            //线程安全
            lock (SyncObject)
            {
                // For an unknown id both locals stay null and the report is dropped. For an id
                // whose run has already posted its completion, the operation has ended, and
                // AsyncOperation.Post throws InvalidOperationException in that state.
                if (_dictionay.TryGetValue(taskId, out item))
                {
                    operation = item.AsyncOperation;
                    progressReporter = item.ProgressReporter;
                }
            }
            //异步填充数据
            if(operation != null)
                operation.Post(progressReporter, e);
            else if (progressReporter != null)
                progressReporter(e);
        }

        /// <summary>
        /// 返回任务是否已经取消执行
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns></returns>
        public override bool IsCanceled(string taskId)
        {
            if (taskId == null) throw new ArgumentNullException("taskId");
            AsyncOperationObject item = null;
            //线程安全
            lock (SyncObject)
            {
                if (_dictionay.TryGetValue(taskId, out item))
                {
                    return item.IsCanceled;
                }
            }
            // Unknown ids answer false, the same answer as after a completed run, because
            // OperationCompleted resets the flag.
            return false;
        }

        /// <summary>
        /// 返回任务是否正在运行
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns></returns>
        public override bool IsRunning(string taskId)
        {
            if (taskId == null) throw new ArgumentNullException("taskId");
            AsyncOperationObject item = null;
            //线程安全
            lock (SyncObject)
            {
                if (_dictionay.TryGetValue(taskId, out item))
                {
                    return item.IsRunning;
                }
            }
            // As with IsCanceled, an id that was never started answers false.
            return false;
        }

        /// <summary>
        /// 线程开始入口，如果你想要自己处理线程的话，可以自己重写这个方法
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="argument">任务参数</param>
        protected override void WorkerThreadStart(string taskId, Object argument)
        {
            AsyncOperationObject item = null;
            SendOrPostCallback operationCompleted = null;
            AsyncOperation operation = null;
            //线程安全
            lock (SyncObject)
            {
                // Only the operation and the completion callback are copied out under the lock.
                // The entry itself is kept in item so the cancel flag can be set and read later.
                if (_dictionay.TryGetValue(taskId, out item))
                {
                    operation = item.AsyncOperation;
                    operationCompleted = item.OperationCompleted;
                }
            }
            Object result = null;
            Exception error = null;
            try
            {
                //开始工作
                WorkingEventArgs e = new WorkingEventArgs(taskId, argument);
                // OnWorking runs the work on this worker thread. The handler signals cancellation
                // through e.Cancel and hands back its output in e.Result, which is not used when
                // the run is canceled.
                OnWorking(e);
                if (e.Cancel)
                {
                    // The flag set here goes into the CompletedEventArgs below and stays set until
                    // OperationCompleted clears it, so IsCanceled reports true in between.
                    item.IsCanceled = true;
                }
                else
                {
                    result = e.Result;
                }
                
            }
            catch (Exception ex)
            {
                // An exception from the handler is delivered in the completion args as the error
                // instead of escaping the thread. The result stays null because it is assigned
                // only after OnWorking returns.
                error = ex;
            }            
            
            //任务完成，处理任务完成后的东西
            CompletedEventArgs asyncOperation = new CompletedEventArgs(taskId, result, error, item.IsCanceled);
            // PostOperationCompleted also ends the AsyncOperation; the next run of the same id
            // gets a new one.
            if (operation != null)
                operation.PostOperationCompleted(operationCompleted, asyncOperation);
            else
                operationCompleted(asyncOperation);
        }

        /// <summary>
        /// 汇报工作进度
        /// </summary>
        /// <param name="arg">进度参数</param>
        protected override void ProgressReporter(Object arg)
        {            
            // The argument is always the ChangedEventArgs built in ReportProgress.
            OnChanged((ChangedEventArgs)arg);
        }

        /// <summary>
        /// 操作完成，将处理任务完成后收尾的工作(UI线程)
        /// </summary>
        /// <param name="arg">完成之后的参数参数</param>
        protected override void OperationCompleted(Object arg)
        {
            // Runs on the context captured when this run was started, e.g. the UI
            // thread.
            CompletedEventArgs param = (CompletedEventArgs)arg;
            AsyncOperationObject item = null;
            //线程安全
            lock (SyncObject)
            {
                if (_dictionay.TryGetValue(param.TaskId, out item))
                {
                    // Both flags are cleared before OnCompleted is raised, so a Completed handler
                    // can call RunWorking again for the same id without hitting the
                    // already-running check.
                    item.IsRunning = false;
                    item.IsCanceled = false;
                }
            }
            //汇报完成工作
            OnCompleted(param);
        }

        /// <summary>
        /// 一些收尾的工作，所有的资源清除等工作
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// 异步状态类
        /// </summary>
        private class AsyncOperationObject
        {
            /// <summary>
            /// 是否已经取消执行
            /// </summary>
            private bool isCanceled;
            /// <summary>
            /// 当前是否正在运行
            /// </summary>
            private bool isRunning;
            /// <summary>
            /// 异步操作状态
            /// </summary>
            private AsyncOperation asyncOperation;
            /// <summary>
            /// 处理线程
            /// </summary>
            private readonly WorkerThreadStartDelegate threadStart;
            /// <summary>
            /// 操作完成汇报回调
            /// </summary>
            private readonly SendOrPostCallback operationCompleted;
            /// <summary>
            /// 进度汇报回调
            /// </summary>
            private readonly SendOrPostCallback progressReporter;
            /// <summary>
            /// 构造一个异步状态对象
            /// </summary>
            /// <param name="asyncOperation"></param>
            /// <param name="threadStart"></param>
            /// <param name="operationCompleted"></param>
            /// <param name="progressReporter"></param>
            /// <param name="isRunning"></param>
            /// <param name="isCanceled"></param>
            public AsyncOperationObject(AsyncOperation asyncOperation,
                WorkerThreadStartDelegate threadStart,
                SendOrPostCallback operationCompleted,
                SendOrPostCallback progressReporter,
                bool isRunning, bool isCanceled
                )
            {
                // Only the two flags change after construction. The operation and the callbacks
                // have no setters, so RunWorking builds a new object to give a rerun its own
                // operation.
                this.asyncOperation = asyncOperation;
                this.threadStart = threadStart;
                this.operationCompleted = operationCompleted;
                this.progressReporter = progressReporter;
                this.isRunning = isRunning;
                this.isCanceled = isCanceled;
            }

            /// <summary>
            /// 异步操作状态
            /// </summary>
            public AsyncOperation AsyncOperation
            {
                get { return asyncOperation; }
            }

            /// <summary>
            /// 处理线程
            /// </summary>
            public WorkerThreadStartDelegate ThreadStart
            {
                get { return threadStart; }
            }

            /// <summary>
            /// 操作完成汇报回调
            /// </summary>
            public SendOrPostCallback OperationCompleted
            {
                get { return operationCompleted; }
            }

            /// <summary>
            /// 进度汇报回调
            /// </summary>
            public SendOrPostCallback ProgressReporter
            {
                get { return progressReporter; }
            }

            /// <summary>
            /// 当前是否正在运行
            /// </summary>
            public bool IsRunning
            {
                get { return isRunning; }
                set { isRunning = value; }
            }

            /// <summary>
            /// 是否已经取消执行
            /// </summary>
            public bool IsCanceled
            {
                get { return isCanceled; }
                set { isCanceled = value; }
            }
        }
    }
}
