/*
 * Downloads one asset bundle over a web request and passes the resulting AssetBundle to
 * LoadComplete, or its error text to LoadFail. Start sends the request, Update polls it each tick,
 * and Reset aborts and disposes it so the pooled instance can be reused.
 */
using Brirerix.Glib;
using Brirerix.Glib.web;
using UnityEngine;
using UnityEngine.Networking;

namespace Brirerix.Glib.assets
{
    public class BundleLoadOperationWebRequest : BundleLoadOperation
    {
        private IWebRequest _request;

        public BundleLoadOperationWebRequest() : base()
        {
        }

        protected override void start()
        {
            // With caching on and a manifest available, the request is given this bundle's hash
            // from the manifest; otherwise it goes by URL alone.
            if (UseCache && AssetBundleManifest != null)
                _request = WebRequestBuidler.GetAssetBundle(BundleUrl, AssetBundleManifest.GetAssetBundleHash(BundleName));
            else
                _request = WebRequestBuidler.GetAssetBundle(BundleUrl);

            _request.SendWebRequest();
        }

        protected override void update()
        {
            // Errors are checked before isDone, so a failed request reports its message instead of
            // being read as finished.
            if (_request.isHttpError || _request.isNetworkError)
            {
                LoadFail(_request.error);
                return;
            }
            if (!_request.isDone) return;

            AssetBundle result = null;
            if (_request.downloadHandler != null && (_request.downloadHandler is DownloadHandlerAssetBundle))
                result = (_request.downloadHandler as DownloadHandlerAssetBundle).assetBundle;

            // A finished request whose handler is not a DownloadHandlerAssetBundle, or that yields
            // no bundle, also fails.
            if (result == null)
                LoadFail("Result == null");
            else
                LoadComplete(result);
        }

        protected override void reset()
        {
            if (_request != null)
            {
                _request.Abort();
                _request.Dispose();
                _request = null;
            }
        }
    }

}
