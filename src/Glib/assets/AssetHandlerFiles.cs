/*
 * Loads raw file bytes keyed by FileKey, so that several FileTasks for the same key share one
 * pooled FileLoadOperationAdvanced. addOperation registers the task, configures an operation from
 * the store and queues it. OnLoaded and OnErrored return the operation to the store, give the byte
 * result or error text to every waiting task and fire their callbacks. Outcomes are kept in
 * _result or _error only when the operation's own task has CacheInProxy set, and hasResult and
 * onResulted serve later tasks from those caches. removeListener cancels an operation once no task
 * is waiting for its key.
 */
using System.Collections.Generic;
using System;
using Glib.utils;
namespace Brirerix.Glib.assets
{
    internal class AssetHandlerFiles : AssetHandlerAbstract<FileTask>
    {
        /// <summary>
        /// Byte results per FileKey, filled only for CacheInProxy tasks. Every task that reads a
        /// key receives a reference to the same array.
        /// </summary>
        private Dictionary<string, byte[]> _result = new Dictionary<string, byte[]>();
        /// <summary>
        /// Error text per FileKey, kept under the same CacheInProxy rule as _result.
        /// </summary>
        private Dictionary<string, string> _error = new Dictionary<string, string>();
        private Dictionary<string, FileLoadOperationAdvanced> _operations = new Dictionary<string, FileLoadOperationAdvanced>();
        private Dictionary<string, List<FileTask>> _tasks = new Dictionary<string, List<FileTask>>();

        protected override void addOperation(FileTask task)
        {
            this.addListener(task);
            FileLoadOperationAdvanced operationAdvanced = this.AssetContext.OperationsStore.GetOperation<FileLoadOperationAdvanced>();
            operationAdvanced.ChangeData(task, this.AssetContext);
            this._operations[task.FileKey] = operationAdvanced;
            this.AssetContext.OperationsExecutor.AddOperation((IOperation)operationAdvanced, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
        }

        private void OnErrored(IOperation obj)
        {
            FileLoadOperationAdvanced operationAdvanced = obj as FileLoadOperationAdvanced;
            if (operationAdvanced == null)
                return;
            FileTask task = operationAdvanced.Task;
            string errorMessage = operationAdvanced.ErrorMessage;
            // Caching depends only on CacheInProxy of the operation's own Task; the flags of the
            // other waiting tasks are not consulted.
            if (task.CacheInProxy)
                this._error[task.FileKey] = errorMessage;
            this._operations.Remove(task.FileKey);
            this.AssetContext.OperationsStore.ReturnOperation((IOperation)operationAdvanced);
            // A null list means nothing is waiting, and no one is notified. Otherwise the list is
            // removed before the loop, so a callback that calls removeListener finds no entry.
            List<FileTask> list1 = this._tasks.Get<string, List<FileTask>>(task.FileKey);
            if (list1 == null)
                return;
            this._tasks.Remove(task.FileKey);
            foreach (FileTask fileTask in list1)
            {
                Action<string> onErrored = fileTask.OnErrored;
                if (onErrored != null)
                    onErrored(errorMessage);
            }
            // Empties the list after every waiting task has been answered, including for any code
            // still holding a reference to it.
            list1.Clear();
        }

        private void OnLoaded(IOperation obj)
        {
            FileLoadOperationAdvanced operationAdvanced = obj as FileLoadOperationAdvanced;
            if (operationAdvanced == null)
                return;
            FileTask task = operationAdvanced.Task;
            byte[] result = operationAdvanced.Result;
            if (task.CacheInProxy)
                this._result[task.FileKey] = result;
            this._operations.Remove(task.FileKey);
            this.AssetContext.OperationsStore.ReturnOperation((IOperation)operationAdvanced);
            List<FileTask> list1 = this._tasks.Get<string, List<FileTask>>(task.FileKey);
            if (list1 == null)
                return;
            this._tasks.Remove(task.FileKey);
            foreach (FileTask fileTask in list1)
            {
                // Each task gets Result before its OnLoaded runs, so the callback can read the
                // bytes.
                fileTask.Result = result;
                Action onLoaded = fileTask.OnLoaded;
                if (onLoaded != null)
                    onLoaded();
            }
            list1.Clear();
        }

        /// <summary>
        /// Groups tasks by FileKey; a task added twice is answered twice.
        /// </summary>
        protected override void addListener(FileTask task)
        {
            if (!this._tasks.ContainsKey(task.FileKey))
                this._tasks[task.FileKey] = new List<FileTask>();
            this._tasks[task.FileKey].Add(task);
        }

        protected override bool hasOperation(FileTask task)
        {
            return this._operations.ContainsKey(task.FileKey);
        }

        /// <summary>
        /// An error entry wins over a result. Otherwise Result is read with the indexer, which
        /// throws KeyNotFoundException if neither cache has the key, so this needs hasResult to
        /// have been true.
        /// </summary>
        protected override void onResulted(FileTask task)
        {
            if (this._error.ContainsKey(task.FileKey))
            {
                Action<string> onErrored = task.OnErrored;
                if (onErrored == null)
                    return;
                onErrored(this._error[task.FileKey]);
            }
            else
            {
                task.Result = this._result[task.FileKey];
                Action onLoaded = task.OnLoaded;
                if (onLoaded == null)
                    return;
                onLoaded();
            }
        }

        /// <summary>
        /// true when either cache holds the key. With CacheInProxy false neither cache is filled,
        /// so such files never count as already resulted.
        /// </summary>
        protected override bool hasResult(FileTask task)
        {
            if (!this._result.ContainsKey(task.FileKey))
                return this._error.ContainsKey(task.FileKey);
            return true;
        }

        /// <summary>
        /// Removes one waiting task. Only when the last task for the key leaves is the operation
        /// detached from its callbacks, removed from the executor and handed back to the store.
        /// </summary>
        protected override void removeListener(FileTask task)
        {
            if (!this._tasks.ContainsKey(task.FileKey))
                return;
            List<FileTask> list = this._tasks[task.FileKey];
            if (list.Count <= 0)
                return;
            list.Remove(task);
            if (list.Count > 0)
                return;
            this._tasks.Remove(task.FileKey);
            FileLoadOperationAdvanced operation = this._operations.Get<string, FileLoadOperationAdvanced>(task.FileKey);
            if (operation != null)
            {
                this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
                this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)operation);
                this.AssetContext.OperationsStore.ReturnOperation((IOperation)operation);
            }
            this._operations.Remove(task.FileKey);
        }

        /// <summary>
        /// Detaches in-flight operations from the executor, then clears the caches, the waiting
        /// tasks and the operation map without firing any callback.
        /// </summary>
        protected override void destroy()
        {
            foreach (FileLoadOperationAdvanced operationAdvanced in this._operations.Values)
            {
                this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)operationAdvanced, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
                this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)operationAdvanced);
            }
            this._error.Clear();
            this._result.Clear();
            this._tasks.Clear();
            this._operations.Clear();
        }
    }
}
