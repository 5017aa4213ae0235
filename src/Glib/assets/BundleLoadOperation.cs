using UnityEngine;

namespace Brirerix.Glib.assets
{
    /// <summary>
    /// Loads one bundle. The outcome goes to the proxy under BundleName (Bundles or BundleErrors),
    /// where the bundle handlers look for it.
    /// </summary>
    public abstract class BundleLoadOperation : AbstractOperation
    {
        public AssetProxy AssetProxy;
        public AssetBundleManifest AssetBundleManifest;
        public string BundleName;
        public string BundleUrl;
        public bool UseCache;

        protected void LoadComplete(AssetBundle bundle)
        {
            AssetProxy.Bundles[BundleName] = bundle;
            Complete();
        }

        protected void LoadFail(string errorMessage)
        {
            AssetProxy.BundleErrors[BundleName] = errorMessage;
            Error(errorMessage);
        }
    }
}
