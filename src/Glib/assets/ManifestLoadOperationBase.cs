/*
 * Shared base for operations that yield an AssetBundleManifest. ChangeData stores the URL, bundle
 * name and asset name before Start, and a subclass puts the manifest in Result when it completes.
 */
using Brirerix.Glib;
using System;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public abstract class ManifestLoadOperationBase : AbstractOperation
    {
        protected String _url;
        protected String _bundle;
        protected String _asset;
        public AssetBundleManifest Result;

        protected ManifestLoadOperationBase() : base()
        {
        }

        public void ChangeData(string url, string bundle, string asset)
        {
            _url = url;
            _bundle = bundle;
            _asset = asset;
        }
    }
}
