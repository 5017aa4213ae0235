/*
 * Gets the manifest from a named bundle. Unless the proxy already has a finished entry for that
 * bundle, it starts a bundle task through AssetCmds and waits for BundleFullLoaded to record the
 * outcome. It then loads the named asset asynchronously as an AssetBundleManifest. AssetProxy and
 * AssetCmds are injected by OperationsStore before Start and cleared on Reset.
 */
using System;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public class ManifestLoadOperationWeb : ManifestLoadOperationBase
    {
        public AssetProxy AssetProxy;
        public IAssetCmds AssetCmds;

        BundleTask _bundleTask;
        AssetBundleRequest _assetRequest;

        public ManifestLoadOperationWeb() : base()
        {
        }

        protected override void start()
        {
            // An entry in BundleFullLoaded, true or false, means the bundle has already finished,
            // so no new task is started.
            if (AssetProxy.BundleFullLoaded.ContainsKey(_bundle))
            {
                _bundleTask = null;
                return;
            }

            _bundleTask = AssetProxy.GetBundleTask(_bundle);
            // The manifest bundle is fetched with caching off; cached bundle loads in
            // BundleLoadOperationAdvanced wait for the manifest first.
            _bundleTask.UseCache = false;
            AssetCmds.GetAssetAsyncStart(_bundleTask);
        }

        protected override void update()
        {
            if (_bundleTask != null)
            {
                if (!AssetProxy.BundleFullLoaded.ContainsKey(_bundle)) return;
                // Once the outcome is recorded, the task goes back to the proxy's pool and is
                // cleared so reset will not stop it again.
                AssetProxy.TaskToStore(_bundleTask);
                _bundleTask = null;
            }

            bool isOk = AssetProxy.BundleFullLoaded[_bundle];
            if (!isOk)
            {
                String error = AssetProxy.GetBundleLoadError(_bundle);
                // Uses the proxy's stored error when there is one, or else a message naming the
                // bundle and asset.
                Error(String.IsNullOrEmpty(error)
                    ? String.Format("AssetLoadError bundle={0} asset={1}", _bundle, _asset)
                    : error);
                return;
            }

            // The asset request is created once and then polled on later ticks.
            if (_assetRequest == null)
                _assetRequest = AssetProxy.Bundles[_bundle].LoadAssetAsync(_asset, typeof(AssetBundleManifest));

            if (_assetRequest.isDone)
            {
                AssetBundleManifest manifest = _assetRequest.asset as AssetBundleManifest;
                if (manifest == null)
                {
                    Error("Not contains manifest!");
                    return;
                }
                Result = manifest;
                Complete();
            }
        }

        protected override void reset()
        {
            Result = null;
            // A bundle task still outstanding is stopped and pooled before the references are
            // dropped.
            if (_bundleTask != null)
            {
                if (AssetCmds != null) AssetCmds.GetAssetAsyncStop(_bundleTask);
                if (AssetProxy != null) AssetProxy.TaskToStore(_bundleTask);
                _bundleTask = null;
            }
            AssetCmds = null;
            AssetProxy = null;
            _assetRequest = null;
        }
    }

}
