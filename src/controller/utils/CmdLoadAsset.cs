/*
 * Loads one asset through IAssetsLoader and completes or fails from its callbacks. The bundle is
 * the link's TrueBundleName. The asset name is the atlas name when one is set, otherwise the
 * link's Asset. Reset stops a started load using the same names and callbacks.
 */
using Brirerix.gui.utils;
using Brirerix.Glib.utils.commands;
using Brirerix.assets;
using Mivotix.Di;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using AssetBundle = UnityEngine.AssetBundle;
using Hash = System.Collections.Hashtable;

namespace Brirerix.controller.utils
{
    class CmdLoadAsset : AsyncCom
    {
        [Inject] public IAssetsLoader AssetsLoader;
        
        private string _loadBundle;
        private string _loadAsset;
        private AssetLink _assetLink;

        public CmdLoadAsset()
        {
        }


        public CmdLoadAsset Init(AssetLink asset)
        {
            _assetLink = asset;
            return this;
        }
        protected override void execute()
        {
            _loadBundle = _assetLink.TrueBundleName;
            _loadAsset = string.IsNullOrEmpty(_assetLink.AtlasName) ? _assetLink.Asset : _assetLink.AtlasName;
            // An Image with an atlas name loads a SpriteAtlas, an Image without one loads a
            // Texture2D, and a GameObject loads a GameObject; other asset types start no load
            // here.
            switch (_assetLink.AssetType)
            {
                case AssetType.Image:
                    if (string.IsNullOrEmpty(_assetLink.AtlasName))
                    {
                        AssetsLoader.LoadAsset<UnityEngine.Texture2D>(_loadBundle, _loadAsset, OnLoaded, OnFailed);
                    }
                    else
                    {
                        AssetsLoader.LoadAsset<UnityEngine.U2D.SpriteAtlas>(_loadBundle, _loadAsset, OnLoaded, OnFailed);
                    }
                    break;
                case AssetType.GameObject:
                    AssetsLoader.LoadAsset<GameObject>(_loadBundle, _loadAsset, OnLoaded, OnFailed);
                    break;
            }
        }

        private void OnFailed(string failMessage)
        {
            fail(failMessage);
        }

        private void OnLoaded()
        {
            complete();
        }


        protected override void reset()
        {
            // Both names are set only once execute has run, so a reset before execute calls
            // nothing.
            if (!string.IsNullOrEmpty(_loadBundle) && !string.IsNullOrEmpty(_loadAsset))
            {
                // The same OnLoaded and OnFailed callbacks given to LoadAsset are passed here.
                AssetsLoader.StopLoad(_loadBundle, _loadAsset, OnLoaded, OnFailed);
                _loadBundle = null;
                _loadAsset = null;
            }
        }
    }
}
