/*
 * Loads the asset bundle manifest for every ManifestTask, keeping one operation reference in
 * _operation. addOperation registers the task, takes a manifest operation from the store,
 * configures it with the task's Url, BundleName and AssetName, and queues it. On success OnLoaded
 * stores the operation's Result as AssetProxy.AssetBundleManifest. Either outcome sets
 * ManifestIsLoaded, notifies every waiting task and clears the list. Later tasks are answered by
 * onResulted, which reports the saved error text when there is one.
 */
using System.Collections.Generic;
using System;
namespace Brirerix.Glib.assets
{
    internal class AssetHandlerManifest : AssetHandlerAbstract<ManifestTask>
    {
        public IAssetCmds AssetCmds;
        /// <summary>
        /// Waiting tasks in arrival order; emptied after each outcome.
        /// </summary>
        private List<ManifestTask> _tasks = new List<ManifestTask>();
        /// <summary>
        /// Saved failure text; a non-empty value makes onResulted report an error.
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// The last operation started. It stays set after completion until destroy, so hasOperation
        /// keeps returning true until then.
        /// </summary>
        private ManifestLoadOperationBase _operation;

        protected override void addOperation(ManifestTask task)
        {
            this.addListener(task);
            // A second call replaces _operation, and OnLoaded reads Result from whichever
            // operation is current.
            this._operation = this.AssetContext.OperationsStore.GetManifestOperation();
            this._operation.ChangeData(task.Url, task.BundleName, task.AssetName);
            this.AssetContext.OperationsExecutor.AddOperation((IOperation)this._operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
        }

        private void OnErrored(IOperation obj)
        {
            this._errorMessage = obj.ErrorMessage;
            // ManifestIsLoaded is set on failure too, so it only means the attempt finished;
            // onResulted tells success from failure through _errorMessage.
            this.AssetContext.AssetProxy.ManifestIsLoaded = true;
            foreach (ManifestTask task in this._tasks)
            {
                Action<string> onErrored = task.OnErrored;
                if (onErrored != null)
                    onErrored(this._errorMessage);
            }
            this._tasks.Clear();
        }

        private void OnLoaded(IOperation obj)
        {
            // Result is read from the _operation field, not from the obj argument.
            this.AssetContext.AssetProxy.AssetBundleManifest = this._operation.Result;
            this.AssetContext.AssetProxy.ManifestIsLoaded = true;
            foreach (ManifestTask task in this._tasks)
            {
                Action onLoaded = task.OnLoaded;
                if (onLoaded != null)
                    onLoaded();
            }
            this._tasks.Clear();
        }

        protected override void addListener(ManifestTask task)
        {
            this._tasks.Add(task);
        }

        protected override bool hasOperation(ManifestTask task)
        {
            return this._operation != null;
        }

        protected override void onResulted(ManifestTask task)
        {
            if (!string.IsNullOrEmpty(this._errorMessage))
            {
                Action<string> onErrored = task.OnErrored;
                if (onErrored == null)
                    return;
                onErrored(this._errorMessage);
            }
            else
            {
                Action onLoaded = task.OnLoaded;
                if (onLoaded == null)
                    return;
                onLoaded();
            }
        }

        protected override bool hasResult(ManifestTask task)
        {
            // true after any finished attempt, successful or not.
            return this.AssetContext.AssetProxy.ManifestIsLoaded || !string.IsNullOrEmpty(this._errorMessage);
        }

        protected override void removeListener(ManifestTask task)
        {
            this._tasks.Remove(task);
        }

        /// <summary>
        /// Clears waiting tasks without callbacks, then detaches, removes and resets the current
        /// operation and forgets it.
        /// </summary>
        protected override void destroy()
        {
            this._tasks.Clear();
            if (this._operation == null)
                return;
            this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)this._operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
            this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)this._operation);
            this._operation.Reset();
            this._operation = (ManifestLoadOperationBase)null;
        }
    }
}
