/*
 * Loads single assets from bundles and merges concurrent requests by task.Key. Each key has at
 * most one pooled AssetLoadOperation run by the executor, plus a list of waiting tasks. On finish,
 * the object is cached in the AssetProxy or the error is kept per key. The operation is then reset
 * and returned to the pool, and every waiting task is notified.
 */
using System.Collections.Generic;
using Glib.utils;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    internal class AssetHandlerAsset : AssetHandlerAbstract<AssetsTask>
    {
        public IAssetCmds AssetCmds;
        /// <summary>
        /// Waiting tasks per key, kept from the first request until the load ends or its last
        /// listener leaves.
        /// </summary>
        private Dictionary<string, List<AssetsTask>> Tasks = new Dictionary<string, List<AssetsTask>>();
        private Dictionary<string, AssetLoadOperation> Operations = new Dictionary<string, AssetLoadOperation>();
        /// <summary>
        /// Failures per key. Entries are never removed in this class, so a key that failed is
        /// reported as failed by hasResult and onResulted without a new load.
        /// </summary>
        private Dictionary<string, string> Error = new Dictionary<string, string>();

        protected override void addOperation(AssetsTask task)
        {
            // The task joins the listener list first, so the callbacks find it under task.Key.
            addListener(task);
            AssetLoadOperation operation = AssetContext.OperationsStore.GetAssetOperation();
            Operations[task.Key] = operation;
            operation.ChangeData(task.Key,task.BundleName, task.AssetName, task.ResultType);
            AssetContext.OperationsExecutor.AddOperation(operation, OnLoaded, OnErrored);
        }

        private void OnLoaded(IOperation obj)
        {
            AssetLoadOperation operation = obj as AssetLoadOperation;
            if (operation == null) return;
            string key = operation.Key;
            Object result = operation.Result;
            // The result is cached and the operation released before any callback runs. The list
            // is taken out of Tasks first, so tasks requested from a callback are not part of this
            // notification.
            AssetContext.AssetProxy.SetAsset(operation.BundleName, operation.AssetName, operation.Result);
            Operations.Remove(key);
            operation.Reset();
            AssetContext.OperationsStore.ReturnOperation(operation);
            List<AssetsTask> list = Tasks.Get(key);
            Tasks.Remove(key);
            if (list != null)
            {
                foreach (AssetsTask task in list)
                {
                    task.Result = result;
                    task.OnLoaded?.Invoke();
                }
            }
        }

        private void OnErrored(IOperation obj)
        {
            AssetLoadOperation operation = obj as AssetLoadOperation;
            if (operation == null) return;
            string key = operation.Key;
            string errorMessage = operation.ErrorMessage;
            Error[key] = errorMessage;
            Operations.Remove(key);
            operation.Reset();
            AssetContext.OperationsStore.ReturnOperation(operation);
            List<AssetsTask> list = Tasks.Get(key);
            Tasks.Remove(key);
            if (list != null)
            {
                foreach (AssetsTask task in list)
                {
                    task.OnErrored?.Invoke(errorMessage);
                }
            }
        }

        protected override void addListener(AssetsTask task)
        {
            if (!Tasks.ContainsKey(task.Key))
            {
                Tasks[task.Key] = new List<AssetsTask>();
            }

            Tasks[task.Key].Add(task);
        }

        protected override bool hasOperation(AssetsTask task)
        {
            return Operations.ContainsKey(task.Key);
        }

        protected override void onResulted(AssetsTask task)
        {
            // An error takes precedence: even if the proxy also holds the asset, a key recorded in
            // Error reports failure.
            if (Error.ContainsKey(task.Key))
            {
                task.OnErrored?.Invoke(Error[task.Key]);
            }
            else
            {
                task.Result = AssetContext.AssetProxy.GetAsset<Object>(task.BundleName, task.AssetName);
                task.OnLoaded?.Invoke();
            }
        }

        protected override bool hasResult(AssetsTask task)
        {
            return AssetContext.AssetProxy.ContainsAsset(task.BundleName, task.AssetName) ||
                   Error.ContainsKey(task.Key);
        }

        protected override void removeListener(AssetsTask task)
        {
            if (Tasks.ContainsKey(task.Key))
            {
                List<AssetsTask> list = Tasks[task.Key];
                if (list.Count > 0)
                {
                    list.Remove(task);
                    // When the last waiting task leaves, the load is cancelled and its operation
                    // returned to the pool. For example, with two tasks on key K, stopping one
                    // keeps the load running and stopping the second cancels it.
                    if (list.Count <= 0)
                    {
                        Tasks.Remove(task.Key);
                        AssetLoadOperation operation =Operations.Get(task.Key);
                        if (operation != null)
                        {
                            AssetContext.OperationsExecutor.RemoveCallback(operation, OnLoaded, OnErrored);
                            AssetContext.OperationsExecutor.RemoveOperation(operation);
                            operation.Reset();
                            AssetContext.OperationsStore.ReturnOperation(operation);
                        }

                        Operations.Remove(task.Key);
                    }
                }
            }
        }

        protected override void destroy()
        {
            // Cancels each running load the same way as removeListener, leaving the Error map and
            // the proxy cache untouched.
            if (Operations.Count > 0)
            {
                foreach (AssetLoadOperation operation in Operations.Values)
                {
                    AssetContext.OperationsExecutor.RemoveCallback(operation, OnLoaded, OnErrored);
                    AssetContext.OperationsExecutor.RemoveOperation(operation);
                    operation.Reset();
                    AssetContext.OperationsStore.ReturnOperation(operation);
                }
            }

            Operations.Clear();
            Tasks.Clear();
        }
    }
}
