/*
 * A debug command that requests the same asset bundle twice. When isParal is true, both requests
 * for one bundle go out in the same call without waiting. Otherwise a coroutine sends one request
 * for another bundle, polls at each end of frame until it is done, and then sends a second request
 * for that bundle.
 */
using System.Collections;
using Brirerix.Glib.assets;
using Brirerix.Glib.web;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug {
	public class ComTestBundleLoadError {
		[Inject]public AppContext AppContext;

		private bool _isParal;
		public void Execute(bool isParal) {
			_isParal = isParal;
			if (_isParal) {
				IWebRequest request1 = GetRequest("ui_chest_gold");
				request1.SendWebRequest();
				IWebRequest request2 = GetRequest("ui_chest_gold");
				request2.SendWebRequest();
			}
			else {
				AppContext.CoroutineContainer.StartCoroutine(load());
			}
		}

		/// <summary>
		/// The URL is BaseUrl plus the bundle name from GetBundleTask. The manifest hash is passed
		/// only when an AssetBundleManifest is loaded.
		/// </summary>
		private IWebRequest GetRequest(string bundle) {
			BundleTask task = AssetsInstance.AssetProxy.GetBundleTask(bundle, true);
			if (AssetsInstance.AssetProxy.AssetBundleManifest == null) {
				return WebRequestBuidler.GetAssetBundle(AssetsInstance.AssetProxy.BaseUrl+task.BundleName, true);
			}
			return WebRequestBuidler.GetAssetBundle(AssetsInstance.AssetProxy.BaseUrl+task.BundleName, AssetsInstance.AssetProxy.AssetBundleManifest.GetAssetBundleHash(task.BundleName), 0, true);
		}
		
		private IEnumerator load() {
			IWebRequest request = GetRequest("ui_chest_heart");
			request.SendWebRequest();
			while (!request.isDone) {
				yield return new WaitForEndOfFrame();
			}
			request = GetRequest("ui_chest_heart");
			request.SendWebRequest();
		}
	}
}
