/*
 * Loads a prefab from an asset bundle, instantiates it under an optional parent and hands it to a
 * UI mediator, completing when the mediator signals Inited rather than when loading ends. execute
 * completes at once for an inited mediator; otherwise it subscribes once to Inited and
 * OnDestroyed, then starts the load. The loader's error or the mediator's destruction fails the
 * command, and reset detaches both.
 */
using Mivotix.Di;
using UnityEngine;
using Brirerix.Glib.utils.commands;
using Brirerix.assets;
using Brirerix.gui.controls;

namespace Brirerix.controller.utils
{
    class CmdUIInit : AsyncCom
    {
        [Inject]
        public IAssetsLoader AssetsLoader;

        private IUIMediator _ui;

        private string _bundleName;
        private string _assetName;
        private Transform _parent;

        public CmdUIInit()
        {
            
        }

        public CmdUIInit Init(IUIMediator ui, string bundleName, string assetName, Transform parent = null)
        {
            _ui = ui;
            _bundleName = bundleName;
            _assetName = assetName;
            _parent = parent;
            
            return this;
        }

        protected override void execute()
        {
	        // No load is needed, so the command completes synchronously.
	        if (_ui.IsInited)
	        {
		        complete();
		        return;
	        }
	        
            _ui.Inited.addOnce(OnInited);
            _ui.OnDestroyed.addOnce(OnDestroyed);
            _ui.IsIniting = true;

            AssetsLoader.LoadAsset<GameObject>(_bundleName, _assetName, OnLoaded, OnFailed);
        }

        private void OnFailed(string failMessage)
        {
            fail(failMessage);
        }

        private void OnLoaded()
        {
            // Skips instantiation when the mediator became inited while the asset was loading.
            if (_ui.IsInited) return;

            GameObject obj = Object.Instantiate(AssetsLoader.GetAsset(_bundleName, _assetName), _parent);
            if(!obj.activeSelf)
                obj.SetActive(true);
            _ui.Initialize(obj, _parent);
        }

        private void OnDestroyed()
        {
            fail("fail");
        }

        private void OnInited()
        {
            complete();
        }

		protected override void reset()
		{
	        if (AssetsLoader != null)
	        {
		        // The same bundle, asset and callbacks given to LoadAsset identify the request to
		        // stop.
		        AssetsLoader.StopLoad(_bundleName, _assetName, OnLoaded, OnFailed);
	        }
            
	        if (_ui != null)
	        {
		        _ui.Inited.remove(OnInited);
		        _ui.OnDestroyed.remove(OnDestroyed);
	        }
		}
    }
}
