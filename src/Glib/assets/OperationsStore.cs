/*
 * Pools operation instances by concrete type and hands out the local or web variant of each loader
 * depending on the proxy's local mode. GetOperation reuses a pooled instance or creates a new one,
 * and ReturnOperation resets an instance and pools it. The typed getters also inject AssetProxy
 * and AssetCmds, which must be set on the store before they are called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public class OperationsStore
    {
        public AssetProxy AssetProxy;
        public IAssetCmds AssetCmds;

        /// <summary>
        /// Created on the first return; each list holds reset instances of exactly one type.
        /// </summary>
        private Dictionary<Type, List<IOperation>> _store;

        public OperationsStore()
        {
        }

        public T GetOperation<T>() where T : IOperation, new()
        {
            Type type = typeof(T);
            // Lookup uses typeof(T) and returns are keyed by GetType(), so a pooled instance is
            // served only to requests for its exact type.
            if (_store != null && _store.ContainsKey(type))
            {
                List<IOperation> list = _store[type];
                if (list.Count > 0)
                {
                    // Reuses the oldest pooled instance first.
                    IOperation res = list[0];
                    list.RemoveAt(0);
                    return (T)res;
                }
            }

            return new T();
        }

        public void ReturnOperation(IOperation operation)
        {
            if (operation == null) return;
            // Reset happens before pooling, so instances waiting in the store hold no task data.
            operation.Reset();
            Type type = operation.GetType();
            if (_store == null) _store = new Dictionary<Type, List<IOperation>>();
            if (!_store.ContainsKey(type)) _store[type] = new List<IOperation>();
            _store[type].Add(operation);
        }


        public ManifestLoadOperationBase GetManifestOperation()
        {
            if (AssetProxy.IsLocalMode)
            {
                return GetOperation<ManifestLoadOperationLocal>();
            }
            else
            {
                ManifestLoadOperationWeb operation = GetOperation<ManifestLoadOperationWeb>();
                operation.AssetCmds = AssetCmds;
                operation.AssetProxy = AssetProxy;
                return operation;
            }
        }

        public BundleLoadOperation GetBundleOperation(string bundleName, bool useCache)
        {
            BundleLoadOperation operation = null;
            if (AssetProxy.IsLocalMode)
            {
                operation = GetOperation<BundleLoadOperationLocalMode>();
            }
            else
            {
                operation = GetOperation<BundleLoadOperationWebRequest>();
            }

            operation.AssetProxy = AssetProxy;
            // The manifest reference is copied at hand-out time; when it is null, the web request
            // is made without the bundle hash.
            operation.AssetBundleManifest = AssetProxy.AssetBundleManifest;
            operation.BundleName = bundleName;
            // Example: BaseUrl 'bundles/' and name 'ui' give 'bundles/ui'; no separator is
            // inserted, so BaseUrl has to supply it.
            operation.BundleUrl = AssetProxy.BaseUrl + bundleName;
            operation.UseCache = useCache;
            return operation;
        }

        public AssetLoadOperation GetAssetOperation()
        {
            if (AssetProxy.IsLocalMode)
            {
                return GetOperation<AssetLoadOperationLocalMode>();
            }
            else
            {
                AssetLoadOperationWeb operation = GetOperation<AssetLoadOperationWeb>();
                operation.AssetCmds = AssetCmds;
                operation.AssetProxy = AssetProxy;
                return operation;
            }
        }

        public SceneLoadOperation GetSceneOperation()
        {
            if (AssetProxy.IsLocalMode)
            {
                return GetOperation<SceneLoadOperationLocalMode>();
            }
            else
            {
                SceneLoadOperationWeb operation = GetOperation<SceneLoadOperationWeb>();
                operation.AssetCmds = AssetCmds;
                operation.AssetProxy = AssetProxy;
                return operation;
            }
        }
    }
}
