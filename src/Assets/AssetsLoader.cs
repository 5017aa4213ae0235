/*
 * Loads assets asynchronously through the shared AssetProxy and AssetCmds, and merges concurrent
 * requests for the same bundle and asset into one LoaderTask keyed by both names. LoadAsset
 * answers at once when the asset is already held or has failed before. Otherwise it attaches the
 * callbacks to an in-flight task, or starts a new one taken from a pool. When the underlying
 * AssetsTask finishes, OnTaskComplete drops the task from the active map, records any error, runs
 * the attached callbacks, hands the AssetsTask back to the proxy and returns the LoaderTask to the
 * pool. StopLoad detaches callbacks and cancels the load once none remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Brirerix.Glib.assets;
using org.osflash.signals;
using Glib.utils;

namespace Brirerix.assets
{
    public class AssetsLoader : IAssetsLoader
    {
        /// <summary>
        /// Holds the error message for each key whose load failed. Nothing in this class removes
        /// entries, so a failed key keeps failing immediately on later LoadAsset calls.
        /// </summary>
        private Dictionary<string, string> _errorCache = new Dictionary<string, string>();
        /// <summary>
        /// Holds in-flight loads by key, from the start of a load until it completes, fails, or is
        /// stopped with no listeners left.
        /// </summary>
        private Dictionary<string, LoaderTask> _tasks = new Dictionary<string, LoaderTask>();
        /// <summary>
        /// Holds idle LoaderTasks, each in the Reseted state, reused oldest first.
        /// </summary>
        private List<LoaderTask> _pool = new List<LoaderTask>();
        /// <summary>
        /// Dispatched with bundle name, asset name and error message on each failure, before the
        /// per-request error callbacks run.
        /// </summary>
        private Signal<string, string, string> _errorSgn = new Signal<string, string, string>();

        public Signal<string, string, string> ErrorSgn
        {
            get { return _errorSgn; }
        }

        private AssetProxy AssetProxy
        {
            get { return AssetsInstance.AssetProxy; }
        }

        private IAssetCmds AssetCmds
        {
            get { return AssetsInstance.AssetCmds; }
        }

        public bool ContainsAsset(string bundleName, string assetName)
        {
            return (AssetProxy != null) && (AssetProxy.ContainsAsset(bundleName, assetName));
        }

        public T GetAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
        {
            if (AssetProxy == null) return null;
            return AssetProxy.GetAsset<T>(bundleName, assetName);
        }

        public GameObject GetAsset(string bundleName, string assetName)
        {
            return GetAsset<GameObject>(bundleName, assetName);
        }

        /// <summary>
        /// Returns without calling either callback when no AssetProxy is available. A call made
        /// while the same key is in flight only adds its callbacks, so both requests share one load
        /// and both hear its result.
        /// </summary>
        public void LoadAsset<T>(string bundleName, string assetName, Action onLoaded = null, Action<string> onErrored = null) where T : UnityEngine.Object
        {
            if (AssetProxy == null) return;

            //is loaded
            if (ContainsAsset(bundleName, assetName))
            {
                if (onLoaded != null) onLoaded();
                return;
            }

            string key = GetKey(bundleName, assetName);
            //is error
            if (_errorCache.ContainsKey(key))
            {
                if (onErrored != null) onErrored(_errorCache[key]);
                return;
            }

            //get loader
            var task = _tasks.Get(key);
            //create a new loader
            if (task == null)
            {
                // Pooled tasks come back reset, so ChangeTask accepts them. A fresh LoaderTask
                // starts in Reseted because that is the first enum member and so the default
                // value.
                if (_pool.Count > 0)
                {
                    task = _pool[0];
                    _pool.RemoveAt(0);
                }
                else
                {
                    task = new LoaderTask();
                }
                // The task is registered and given its callbacks before the load starts, so a load
                // that completes inside GetAssetAsyncStart still finds the key to remove and the
                // listeners to call.
                _tasks[key] = task;
                var assetsTask = AssetProxy.GetAssetTask<T>(bundleName, assetName, true);
                assetsTask.UseCache = true;
                task.ChangeTask(key, assetsTask, OnTaskComplete);
                task.AddListener(onLoaded, onErrored);

                AssetCmds.GetAssetAsyncStart(assetsTask);
            }
            //add callbacks to exists
            else
            {
                task.AddListener(onLoaded, onErrored);
            }
        }

        private void OnTaskComplete(LoaderTask loaderTask)
        {
            if (loaderTask == null) return;

            // Removed before the callbacks run, so a callback that asks for the same key again
            // starts a new load or gets the cached error, rather than joining this finished task.
            _tasks.Remove(loaderTask.Key);
            if (loaderTask.IsFailed())
            {
                // Cached before dispatching, so a retry made from an error callback fails at once
                // with the same message.
                _errorCache[loaderTask.Key] = loaderTask.ErrorMessage;
                _errorSgn.dispatch(loaderTask.Task.BundleName, loaderTask.Task.AssetName, loaderTask.ErrorMessage);
            }
            loaderTask.DispatchResult();
            AssetProxy.TaskToStore(loaderTask.Task);

            // Reset clears the key, the error, the listeners and the hooks on the AssetsTask, so
            // the pooled object keeps no link to this load.
            loaderTask.Reset();
            _pool.Add(loaderTask);
        }

        /// <summary>
        /// Only the given callbacks are detached, and other requesters of the same key keep
        /// waiting. Passing nulls removes nothing, so the load is then cancelled only if it already
        /// had no listeners.
        /// </summary>
        public void StopLoad(string bundleName, string assetName, Action onLoaded = null, Action<string> onErrored = null)
        {
            if (AssetProxy == null) return;

            string key = GetKey(bundleName, assetName);
            LoaderTask loaderTask = _tasks.Get(key);
            if (loaderTask == null) return;

            //remove Listeners
            loaderTask.RemoveListener(onLoaded, onErrored);

            //no listeners
            if (!loaderTask.HasListener())
            {
                _tasks.Remove(loaderTask.Key);
                // The task is read before Reset clears it. Reset also unhooks the AssetsTask
                // callbacks, so a late result from the stopped load cannot reach this pooled
                // LoaderTask.
                AssetsTask task = loaderTask.Task;
                loaderTask.Reset();
                if (task != null)
                {
                    AssetCmds.GetAssetAsyncStop(task);
                    AssetProxy.TaskToStore(task);
                }
                
                _pool.Add(loaderTask);
            }
        }


        private string GetKey(string bundleName, string assetName)
        {
            return bundleName + "_" + assetName;
        }

        /// <summary>
        /// Binds one AssetsTask to the callbacks waiting on it. Its state runs from Reseted to
        /// Executed, then to Failed or Completed, then back to Reseted.
        /// </summary>
        private class LoaderTask
        {
            private enum States
            {
                Reseted,
                Executed,
                Failed,
                Completed
            }

            private string _key;
            private string _errorMessage;
            private AssetsTask _task;
            //callback
            private Action<LoaderTask> _taskComplete;
            //states
            private States _state;
			private Signal _onCompleteSgn = new Signal();
			private Signal<string> _onErrorSgn = new Signal<string>();

            public string Key
            {
                get { return _key; }
            }


            public string ErrorMessage
            {
                get { return _errorMessage; }
            }


            public AssetsTask Task
            {
                get { return _task; }
            }

            public bool IsComplete()
            {
                return _state == States.Completed;
            }

            public bool IsFailed()
            {
                return _state == States.Failed;
            }

            public bool IsExecuted()
            {
                return _state == States.Executed;
            }

            public bool IsReseted()
            {
                return _state == States.Reseted;
            }

            public void ChangeTask(string key, AssetsTask task, Action<LoaderTask> taskComplete)
            {
                if (!IsReseted()) throw new Exception(string.Format("{0}!=States.Reseted. key={1}", _state, key));

                _state = States.Executed;
                _key = key;
                _task = task;
                _task.OnLoaded = OnComplete;
                _task.OnErrored = OnErrored;
                _taskComplete = taskComplete;
            }

            public void AddListener(Action onLoaded = null, Action<string> onErrored = null)
            {
                if (onLoaded != null) _onCompleteSgn.add(onLoaded);
                if (onErrored != null) _onErrorSgn.add(onErrored);
            }

            public void RemoveListener(Action onLoaded = null, Action<string> onErrored = null)
            {
                if (onLoaded != null) _onCompleteSgn.remove(onLoaded);
                if (onErrored != null) _onErrorSgn.remove(onErrored);
            }

            public bool HasListener()
            {
                return _onCompleteSgn.numListeners > 0 || _onErrorSgn.numListeners > 0;
            }

            /// <summary>
            /// The Executed check ignores a result that arrives after the task has already finished
            /// or been reset.
            /// </summary>
            private void OnComplete()
            {
                if (!IsExecuted()) return;

                _state = States.Completed;
                if (_taskComplete != null) _taskComplete(this);
            }

            private void OnErrored(string errorMessage)
            {
                if (!IsExecuted()) return;

                _errorMessage = errorMessage;
                _state = States.Failed;
                if (_taskComplete != null) _taskComplete(this);
            }

            /// <summary>
            /// Must run only after OnComplete or OnErrored has set a final state; any other state
            /// throws.
            /// </summary>
            public void DispatchResult()
            {
                if (IsFailed())
                {
					_onErrorSgn.dispatch(_errorMessage);
                }
                else if (IsComplete())
                {
					_onCompleteSgn.dispatch();
                }
                else
                {
                    throw new Exception(string.Format("{0}!=States.Failed && {1}!=States.Completed", _state, _state));
                }
            }

            public void Reset()
            {
                if (IsReseted()) return;

                _key = null;
                _errorMessage = null;
                if (_task != null)
                {
                    _task.OnLoaded = null;
                    _task.OnErrored = null;
                    _task = null;
                }
                // Listeners are dropped after DispatchResult has run, so callbacks from one load
                // are not carried into the next use of this pooled task.
                _onCompleteSgn.removeAll();
                _onErrorSgn.removeAll();
                _state = States.Reseted;
            }
        }
    }
}
