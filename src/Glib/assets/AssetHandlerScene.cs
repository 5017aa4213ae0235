/*
 * Loads scenes out of bundles, with tasks and operations keyed by SceneTask.Key.
 * AssetProxy.GetSceneTask builds that key from the bundle name and the asset name joined by "_".
 * addOperation registers the task, configures a pooled SceneLoadOperation with the key, bundle,
 * asset and additive flag, and queues it. On completion the operation is reset and returned to the
 * store, and each waiting task gets OnLoaded, or OnErrored with the error text, which is also kept
 * in Error. hasResult checks Error first and then asks Unity's SceneManager whether a scene named
 * Key is loaded. removeListener cancels a load when its last waiter leaves, and destroy cancels
 * all of them.
 */
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using Glib.utils;
namespace Brirerix.Glib.assets
{
    internal class AssetHandlerScene : AssetHandlerAbstract<SceneTask>
    {
        public IAssetCmds AssetCmds;
        /// <summary>
        /// Waiting tasks per scene key, in arrival order.
        /// </summary>
        private Dictionary<string, List<SceneTask>> Tasks = new Dictionary<string, List<SceneTask>>();
        /// <summary>
        /// In-flight operation per scene key; hasOperation reads it.
        /// </summary>
        private Dictionary<string, SceneLoadOperation> Operations = new Dictionary<string, SceneLoadOperation>();
        /// <summary>
        /// Error text per scene key from failed loads.
        /// </summary>
        private Dictionary<string, string> Error = new Dictionary<string, string>();

        protected override void addOperation(SceneTask task)
        {
            this.addListener(task);
            SceneLoadOperation sceneOperation = this.AssetContext.OperationsStore.GetSceneOperation();
            sceneOperation.ChangeData(task.Key, task.BundleName, task.AssetName, task.IsAdditive);
            this.Operations[task.Key] = sceneOperation;
            this.AssetContext.OperationsExecutor.AddOperation((IOperation)sceneOperation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
        }

        private void OnLoaded(IOperation obj)
        {
            SceneLoadOperation sceneLoadOperation = obj as SceneLoadOperation;
            if (sceneLoadOperation == null)
                return;
            // Only the local key is used after Reset, so later steps don't depend on the
            // operation's fields surviving it.
            string key = sceneLoadOperation.Key;
            this.Operations.Remove(key);
            sceneLoadOperation.Reset();
            this.AssetContext.OperationsStore.ReturnOperation((IOperation)sceneLoadOperation);
            // The list is removed before notifying, so a callback that calls removeListener finds
            // no entry; a null list means no one is notified.
            List<SceneTask> list1 = this.Tasks.Get<string, List<SceneTask>>(key);
            this.Tasks.Remove(key);
            if (list1 == null)
                return;
            foreach (SceneTask sceneTask in list1)
            {
                Action onLoaded = sceneTask.OnLoaded;
                if (onLoaded != null)
                    onLoaded();
            }
        }

        private void OnErrored(IOperation obj)
        {
            SceneLoadOperation sceneLoadOperation = obj as SceneLoadOperation;
            if (sceneLoadOperation == null)
                return;
            string key = sceneLoadOperation.Key;
            // ErrorMessage is copied before Reset, and the copy is what waiting tasks receive.
            string errorMessage = sceneLoadOperation.ErrorMessage;
            // A stored error makes hasResult true for this key, and later onResulted calls report
            // this text.
            this.Error[key] = errorMessage;
            this.Operations.Remove(key);
            sceneLoadOperation.Reset();
            this.AssetContext.OperationsStore.ReturnOperation((IOperation)sceneLoadOperation);
            List<SceneTask> list1 = this.Tasks.Get<string, List<SceneTask>>(key);
            this.Tasks.Remove(key);
            if (list1 == null)
                return;
            foreach (SceneTask sceneTask in list1)
            {
                Action<string> onErrored = sceneTask.OnErrored;
                if (onErrored != null)
                    onErrored(errorMessage);
            }
        }

        /// <summary>
        /// Groups tasks by scene key; a task added twice is answered twice.
        /// </summary>
        protected override void addListener(SceneTask task)
        {
            if (!this.Tasks.ContainsKey(task.Key))
                this.Tasks[task.Key] = new List<SceneTask>();
            this.Tasks[task.Key].Add(task);
        }

        protected override bool hasOperation(SceneTask task)
        {
            return this.Operations.ContainsKey(task.Key);
        }

        /// <summary>
        /// An error entry for the key means OnErrored with that text, otherwise OnLoaded; a missing
        /// callback is skipped.
        /// </summary>
        protected override void onResulted(SceneTask task)
        {
            if (this.Error.ContainsKey(task.Key))
            {
                Action<string> onErrored = task.OnErrored;
                if (onErrored == null)
                    return;
                onErrored(this.Error[task.Key]);
            }
            else
            {
                Action onLoaded = task.OnLoaded;
                if (onLoaded == null)
                    return;
                onLoaded();
            }
        }

        protected override bool hasResult(SceneTask task)
        {
            // A recorded error counts as a result without asking SceneManager.
            if (this.Error.ContainsKey(task.Key))
                return true;
            // Queries by Key. A task for bundle "levels" and asset "forest" has Key
            // "levels_forest", so this asks for a scene named "levels_forest", and true comes only
            // from a scene that is both loaded and valid.
            Scene sceneByName = SceneManager.GetSceneByName(task.Key);
            if (sceneByName.isLoaded)
                return sceneByName.IsValid();
            return false;
        }

        /// <summary>
        /// Removes one waiting task. When the last task for the key leaves, the operation is
        /// detached, removed, reset and returned to the store.
        /// </summary>
        protected override void removeListener(SceneTask task)
        {
            if (!this.Tasks.ContainsKey(task.Key))
                return;
            List<SceneTask> list = this.Tasks[task.Key];
            if (list.Count <= 0)
                return;
            list.Remove(task);
            if (list.Count > 0)
                return;
            this.Tasks.Remove(task.Key);
            SceneLoadOperation operation = this.Operations.Get<string, SceneLoadOperation>(task.Key);
            if (operation != null)
            {
                this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
                this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)operation);
                operation.Reset();
                this.AssetContext.OperationsStore.ReturnOperation((IOperation)operation);
            }
            this.Operations.Remove(task.Key);
        }

        /// <summary>
        /// The Count check only skips the loop; Operations and Tasks are cleared either way, with
        /// no callbacks fired.
        /// </summary>
        protected override void destroy()
        {
            if (this.Operations.Count > 0)
            {
                foreach (SceneLoadOperation operation in this.Operations.Values)
                {
                    this.AssetContext.OperationsExecutor.RemoveCallback((IOperation)operation, new Action<IOperation>(this.OnLoaded), new Action<IOperation>(this.OnErrored));
                    this.AssetContext.OperationsExecutor.RemoveOperation((IOperation)operation);
                    operation.Reset();
                    this.AssetContext.OperationsStore.ReturnOperation((IOperation)operation);
                }
            }
            this.Operations.Clear();
            this.Tasks.Clear();
        }
    }
}
