/*
 * Tracks asset bundle loads by bundle name so that several BundleTask requests for the same bundle
 * share one pooled BundleLoadOperationAdvanced. addOperation registers the task as a listener and
 * takes an operation from the OperationsStore. It hands that operation the task, the shared
 * context and a lazily created Loader, then queues it on the OperationsExecutor with OnLoaded and
 * OnErrored as callbacks. Either callback writes the outcome into AssetProxy.BundleFullLoaded (and
 * any error text into _error), resets the operation, returns it to the store and answers every
 * waiting task through onResulted. removeListener cancels and recycles the operation once the last
 * waiting task for a bundle leaves, and destroy tears down all in-flight operations and the
 * Loader.
 */
using System.Collections.Generic;
using System;
using Glib.utils;
namespace Brirerix.Glib.assets
{
    internal class AssetHandlerBundle : AssetHandlerAbstract<BundleTask>
    {
        /// <summary>
        /// Error text per bundle name from failed loads. onResulted checks this map first, so a
        /// bundle listed here is reported as failed to every later task until destroy clears it.
        /// </summary>
        private Dictionary<string, string> _error = new Dictionary<string, string>();
        /// <summary>
        /// In-flight operation per bundle name; hasOperation reads it, and entries are removed when
        /// the operation finishes, fails or is cancelled.
        /// </summary>
        private Dictionary<string, BundleLoadOperationAdvanced> _operations = new Dictionary<string, BundleLoadOperationAdvanced>();
        /// <summary>
        /// Tasks waiting on each bundle name, in the order they were added; the whole list is taken
        /// out and answered when that bundle's operation ends.
        /// </summary>
        private Dictionary<string, List<BundleTask>> _tasks = new Dictionary<string, List<BundleTask>>();
        /// <summary>
        /// Shared by every operation this handler starts; created on the first addOperation and set
        /// to null in destroy.
        /// </summary>
        private AssetHandlerBundle.Loader _loader;

        protected override void addOperation(BundleTask task)
        {
            // The task is registered before the operation is queued, so it is already in _tasks
            // when OnLoaded or OnErrored collects the waiting list.
            this.addListener(task);
            BundleLoadOperationAdvanced operationAdvanced = this.AssetContext.OperationsStore.GetOperation<BundleLoadOperationAdvanced>();
            // The Loader gets the same AssetContext, which gives it the proxy, the store and the
            // executor.
            if (this._loader == null)
            {
                this._loader = new AssetHandlerBundle.Loader();
                this._loader.AssetContext = this.AssetContext;
            }
            // The indexer overwrites any earlier entry for the same bundle name instead of
            // throwing.
            this._operations[task.BundleName] = operationAdvanced;
            operationAdvanced.ChangeData(task, this.AssetContext, this._loader);
            this.AssetContext.OperationsExecutor.AddOperation(operationAdvanced, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
        }

        private void OnErrored(IOperation obj)
        {
            BundleLoadOperationAdvanced operationAdvanced = obj as BundleLoadOperationAdvanced;
            if (operationAdvanced == null)
                return;
            string bundleName = operationAdvanced.Task.BundleName;
            // false marks the bundle as finished but failed. hasResult only checks for the key, so
            // it now returns true for this bundle, and onResulted reports the text stored in
            // _error.
            this.AssetContext.AssetProxy.BundleFullLoaded[bundleName] = false;
            this._error[bundleName] = operationAdvanced.ErrorMessage;
            // The entry is removed before the operation is recycled, so hasOperation stops
            // reporting a pooled object that the store may hand out again.
            this._operations.Remove(bundleName);
            operationAdvanced.Reset();
            this.AssetContext.OperationsStore.ReturnOperation((IOperation)operationAdvanced);
            // The list is taken out of _tasks before anyone is notified. A callback that calls
            // removeListener therefore finds no entry and does not try to cancel the already
            // returned operation.
            List<BundleTask> list = this._tasks.Get<string, List<BundleTask>>(bundleName);
            this._tasks.Remove(bundleName);
            if (list == null)
                return;
            foreach (BundleTask task in list)
                this.onResulted(task);
        }

        /// <summary>
        /// Mirrors OnErrored but records true and leaves _error untouched; onResulted then calls
        /// OnLoaded for each waiting task unless _error already holds an entry for this bundle.
        /// </summary>
        private void OnLoaded(IOperation obj)
        {
            BundleLoadOperationAdvanced operationAdvanced = obj as BundleLoadOperationAdvanced;
            if (operationAdvanced == null)
                return;
            string bundleName = operationAdvanced.Task.BundleName;
            this.AssetContext.AssetProxy.BundleFullLoaded[bundleName] = true;
            this._operations.Remove(bundleName);
            operationAdvanced.Reset();
            this.AssetContext.OperationsStore.ReturnOperation((IOperation)operationAdvanced);
            List<BundleTask> list = this._tasks.Get<string, List<BundleTask>>(bundleName);
            this._tasks.Remove(bundleName);
            if (list == null)
                return;
            foreach (BundleTask task in list)
                this.onResulted(task);
        }

        /// <summary>
        /// Groups tasks by bundle name. The same task added twice is stored twice and answered
        /// twice.
        /// </summary>
        protected override void addListener(BundleTask task)
        {
            if (!this._tasks.ContainsKey(task.BundleName))
                this._tasks[task.BundleName] = new List<BundleTask>();
            this._tasks[task.BundleName].Add(task);
        }

        /// <summary>
        /// true only while an operation for this bundle is in flight.
        /// </summary>
        protected override bool hasOperation(BundleTask task)
        {
            return this._operations.ContainsKey(task.BundleName);
        }

        /// <summary>
        /// Removes one waiting task. Only when it was the last one for the bundle is the operation
        /// cancelled: with two tasks waiting for "ui", removing the first leaves the load running,
        /// and removing the second detaches, removes, resets and returns the operation.
        /// </summary>
        protected override void removeListener(BundleTask task)
        {
            if (!this._tasks.ContainsKey(task.BundleName))
                return;
            List<BundleTask> list = this._tasks[task.BundleName];
            if (list.Count <= 0)
                return;
            list.Remove(task);
            if (list.Count > 0)
                return;
            this._tasks.Remove(task.BundleName);
            BundleLoadOperationAdvanced operation = this._operations.Get<string, BundleLoadOperationAdvanced>(task.BundleName);
            if (operation != null)
            {
                // New delegates built over the same method and instance compare equal to those
                // passed to AddOperation, because delegate equality compares target and method.
                this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
                this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)operation);
                operation.Reset();
                this.AssetContext.OperationsStore.ReturnOperation((IOperation)operation);
            }
            // Runs even when no operation was found, which keeps _operations in step with _tasks.
            this._operations.Remove(task.BundleName);
        }

        /// <summary>
        /// Answers one task from the recorded outcome: an entry in _error means OnErrored with that
        /// text, otherwise OnLoaded. A task without the matching callback is skipped.
        /// </summary>
        protected override void onResulted(BundleTask task)
        {
            if (this._error.ContainsKey(task.BundleName))
            {
                Action<string> onErrored = task.OnErrored;
                if (onErrored == null)
                    return;
                onErrored(this._error[task.BundleName]);
            }
            else
            {
                Action onLoaded = task.OnLoaded;
                if (onLoaded == null)
                    return;
                onLoaded();
            }
        }

        /// <summary>
        /// true once a load has finished either way, since OnLoaded writes true and OnErrored
        /// writes false under the same key.
        /// </summary>
        protected override bool hasResult(BundleTask task)
        {
            return this.AssetContext.AssetProxy.BundleFullLoaded.ContainsKey(task.BundleName);
        }

        /// <summary>
        /// Detaches and recycles every in-flight operation, destroys the Loader, then clears all
        /// maps; waiting tasks are dropped without any callback.
        /// </summary>
        protected override void destroy()
        {
            foreach (BundleLoadOperationAdvanced operationAdvanced in this._operations.Values)
            {
                this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)operationAdvanced, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
                this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)operationAdvanced);
                operationAdvanced.Reset();
                this.AssetContext.OperationsStore.ReturnOperation((IOperation)operationAdvanced);
            }
            if (this._loader != null)
            {
                this._loader.Destroy();
                this._loader = (AssetHandlerBundle.Loader)null;
            }
            this._tasks.Clear();
            this._error.Clear();
            this._operations.Clear();
        }

        /// <summary>
        /// Starts at most one plain BundleLoadOperation per bundle name at a time. It skips bundles
        /// the proxy already holds or has an error recorded for, and returns finished operations to
        /// the store.
        /// </summary>
        internal class Loader
        {
            public AssetContext AssetContext;
            /// <summary>
            /// In-flight operations by bundle name; this map is what stops Load from queuing a
            /// second operation for the same bundle.
            /// </summary>
            private Dictionary<string, BundleLoadOperation> _operations = new Dictionary<string, BundleLoadOperation>();
            /// <summary>
            /// Set by Destroy; from then on both callbacks ignore finished operations.
            /// </summary>
            private bool _isDestroyed;

            /// <summary>
            /// Each guard returns silently, so a call can do nothing for several reasons: no
            /// context, no proxy, a bundle already loaded, an error already recorded, or a load
            /// already running. useCache only reaches GetBundleOperation.
            /// </summary>
            public void Load(string bundleName, bool useCache)
            {
                if (this.AssetContext == null)
                    return;
                if (this.AssetContext.AssetProxy == null)
                    return;
                if (this.AssetContext.AssetProxy.Bundles.ContainsKey(bundleName))
                    return;
                if (this.AssetContext.AssetProxy.BundleErrors.ContainsKey(bundleName))
                    return;
                if (this._operations.ContainsKey(bundleName))
                    return;
                BundleLoadOperation operation = this.AssetContext.OperationsStore.GetBundleOperation(bundleName, useCache);
                this._operations.Add(bundleName, operation);
                this.AssetContext.OperationsExecutor.AddOperation((IOperation)operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnFailed));
            }

            private void OnLoaded(IOperation operation)
            {
                if (this._isDestroyed)
                    return;
                this.RemoveOperations(operation as BundleLoadOperation);
            }

            /// <summary>
            /// Only an operation still tracked under its bundle name is returned to the store, so
            /// one reported twice is returned once.
            /// </summary>
            private void RemoveOperations(BundleLoadOperation operation)
            {
                if (operation == null)
                    return;
                string bundleName = operation.BundleName;
                if (!this._operations.ContainsKey(bundleName))
                    return;
                this._operations.Remove(bundleName);
                this.AssetContext.OperationsStore.ReturnOperation((IOperation)operation);
            }

            private void OnFailed(IOperation operation)
            {
                if (this._isDestroyed)
                    return;
                this.RemoveOperations(operation as BundleLoadOperation);
            }

            /// <summary>
            /// Only drops tracking; operations still in the executor keep their callbacks, and
            /// those return early because _isDestroyed is set.
            /// </summary>
            public void Destroy()
            {
                this._isDestroyed = true;
                this._operations.Clear();
            }
        }
    }
}
