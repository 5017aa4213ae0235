/*
 * Loads a scene from a bundle. Unless the proxy already has an outcome for the bundle, it starts a
 * bundle task through AssetCmds and waits until BundleFullLoaded records one. It then loads the
 * scene by name with SceneManager and completes when that finishes. AssetProxy and AssetCmds come
 * from OperationsStore and are cleared on reset.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Brirerix.Glib.assets
{
    public class SceneLoadOperationWeb : SceneLoadOperation
    {
        public IAssetCmds AssetCmds;
        public AssetProxy AssetProxy;

        BundleTask _bundleTask;
        AsyncOperation _request;

        public SceneLoadOperationWeb() : base()
        {
        }

        protected override void start()
        {
            if (AssetProxy.BundleFullLoaded.ContainsKey(BundleName))
            {
                _bundleTask = null;
                return;
            }

            _bundleTask = AssetProxy.GetBundleTask(BundleName);
            // Unlike the manifest load, this task keeps whatever cache setting GetBundleTask gave
            // it.
            AssetCmds.GetAssetAsyncStart(_bundleTask);
        }

        protected override void update()
        {
            if (_bundleTask != null)
            {
                if (!AssetProxy.BundleFullLoaded.ContainsKey(BundleName)) return;
                AssetProxy.TaskToStore(_bundleTask);
                _bundleTask = null;
            }

            // False means the bundle failed, which fails the scene load with the bundle and scene
            // named in the message.
            bool isOk = AssetProxy.BundleFullLoaded[BundleName];
            if (!isOk)
            {
                Error(String.Format("SceneLoadError bundle={0} scene={1}", BundleName, AssetName));
                return;
            }

            if (_request == null)
                _request = SceneManager.LoadSceneAsync(AssetName, IsAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);           

            if (_request.isDone)
                Complete();
        }

        protected override void reset()
        {
            if (_bundleTask != null)
            {
                if (AssetCmds != null) AssetCmds.GetAssetAsyncStop(_bundleTask);
                if (AssetProxy != null) AssetProxy.TaskToStore(_bundleTask);
                _bundleTask = null;
            }
            AssetCmds = null;
            AssetProxy = null;
            _request = null;
            base.reset();
        }

    }

}
