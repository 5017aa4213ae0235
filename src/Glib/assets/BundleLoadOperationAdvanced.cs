/*
 * Loads a bundle together with every dependency the asset proxy lists for it. The operation
 * completes once all of them appear in the proxy's loaded set. Start hands each name to the loader
 * and records it. Update then polls the proxy's bundle and error maps on each tick and fails on
 * the first recorded error. When the task asks for the cache and the manifest is not loaded yet,
 * requests are held back until Update sees the manifest arrive.
 */
using Brirerix.Glib;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public class BundleLoadOperationAdvanced : AbstractOperation
    {
        public BundleTask Task;

        private AssetContext _ctx;
        private AssetHandlerBundle.Loader _loader;
        /// <summary>
        /// True while a cached load is held back until the asset proxy reports the manifest as
        /// loaded.
        /// </summary>
        private bool _waitManifest = false;

        /// <summary>
        /// Names of bundles requested but not yet seen in the proxy's loaded set.
        /// </summary>
        private List<string> _bundles = new List<string>();


        public BundleLoadOperationAdvanced() : base()
        {

        }

        /// <summary>
        /// Must be called before Start, which reads Task, the context and the loader set here.
        /// </summary>
        internal void ChangeData(BundleTask task, AssetContext ctx, AssetHandlerBundle.Loader loader)
        {
            Task = task;
            _ctx = ctx;
            _loader = loader;
        }


        private void AddOperation(string bundleName)
        {
            _loader.Load(bundleName, Task.UseCache);
            _bundles.Add(bundleName);
        }

        protected override void start()
        {
            // Cached loads wait for the manifest; uncached loads start requesting at once.
            _waitManifest = !_ctx.AssetProxy.ManifestIsLoaded && Task.UseCache;
            if (!_waitManifest)
                AddBundleLoaders();
        }

        private void AddBundleLoaders()
        {
            // The main bundle is requested first, then its dependencies; a null dependency list
            // means only the main bundle is tracked.
            AddOperation(Task.BundleName);
            string[] dependencies = _ctx.AssetProxy.GetBundleDependencies(Task.BundleName);
            if (dependencies != null)
                foreach (string name in dependencies)
                    AddOperation(name);
        }

        protected override void update()
        {
            if (_waitManifest)
            {
                _waitManifest = !_ctx.AssetProxy.ManifestIsLoaded;
                if (!_waitManifest)
                    AddBundleLoaders();
                // Returning right after queuing the loaders means polling starts on the next tick.
                return;
            }

            // Loaded names are removed in place, so i only advances past names still pending.
            // Example: with [ui, common] and only common loaded, common is dropped and ui stays
            // until a later tick.
            int i = 0; string key = null;
            while (i < _bundles.Count)
            {
                key = _bundles[i];
                if (_ctx.AssetProxy.BundleErrors.ContainsKey(key))
                {
                    Error(_ctx.AssetProxy.BundleErrors[key]);
                    return;
                }
                if (_ctx.AssetProxy.Bundles.ContainsKey(key))
                    _bundles.RemoveAt(i);
                else
                    i += 1;
            }

            if (_bundles.Count == 0)
                Complete();
        }

        protected override void reset()
        {
            _loader = null;
            _bundles.Clear();
        }
    }

}
