/*
 * Looks up GAF texture resources by bundle and asset name. It returns a stored asset from the
 * asset proxy when one exists. Otherwise it loads the resource, from a local-mode load operation
 * or directly from the named bundle, and stores the result back in the proxy.
 */
namespace Brirerix.animations.view {
    using GAFInternal.Assets;
    using Brirerix.Glib.assets;
using GAF.Core;
using Brirerix.Glib.utils;
    using global::Glib.utils;
    using System;
    using UnityEngine;

    public class GafLoadResourceFromBundle : MonoBehaviour {

        [SerializeField]
        public string BundleName;

        [SerializeField]
        public string AssetName = string.Empty;

        [Range(0,5000)]
        [SerializeField]
        public int TimelineId;

        [HideInInspector]
        public GAFBakedMovieClip GafClip;

        [SerializeField]
        public int SortingOrder;

        [SerializeField]
        public string SortingLayerName;

        /// <summary>
        /// A single load operation shared by all instances. It is reset before and after each use,
        /// so a load is never carried over to the next one.
        /// </summary>
        private static AssetLoadOperationLocalMode _operation;

        public GAFTexturesResourceInternal getResource(string aResourceName) {
            
            if (string.IsNullOrEmpty(BundleName)) {
                // An empty bundle name is replaced in the field itself, so later calls and the
                // cache key use "animations".
                BundleName = "animations";
            }
            
            if (AssetsInstance.AssetProxy == null) {
                // With no asset proxy available, nothing is loaded and the caller gets null.
                return null;
            }
            
            var resource = AssetsInstance.AssetProxy.GetAsset<GAFTexturesResourceInternal>(BundleName, aResourceName);
            
            if (resource == null) {

                if (AssetsInstance.AssetProxy.IsLocalMode) {
                    resource = GetLocal(aResourceName);
                } else {
                    resource = GetFromBundle(aResourceName);
                }
                AssetsInstance.AssetProxy.SetAsset(BundleName, aResourceName, resource);
            }

            return resource;
        }

        private GAFTexturesResourceInternal GetLocal(string aResourceName)
        {
            if (_operation == null)
            {
                _operation = new AssetLoadOperationLocalMode();
            }

            _operation.Reset();
            // The load key joins bundle and asset with an underscore. For example, bundle
            // "animations" and asset "hero" give "animations_hero".
            _operation.ChangeData(BundleName + "_" + aResourceName, BundleName, aResourceName, typeof(GAFTexturesResourceInternal));
            _operation.Start();
            // Start followed by a single Update is expected to finish the load at once, so the
            // result is read right away.
            _operation.Update();
            GAFTexturesResourceInternal result = (_operation.Result as GAFTexturesResourceInternal);
            _operation.Reset();
            return result;
        }

        private GAFTexturesResourceInternal GetFromBundle(string aResourceName) {
            var bundle = AssetsInstance.AssetProxy.Bundles.Get(BundleName);
            
            if (bundle == null ) {
                // A missing bundle raises an error. An asset of the wrong type only yields null
                // through the as cast.
                throw new Exception(string.Format("bundle==null! bundleName={0} assetName={1}", BundleName, aResourceName));
            }
            
            return bundle.LoadAsset(aResourceName, typeof( GAFTexturesResourceInternal)) as GAFTexturesResourceInternal;
        }
    }
}
