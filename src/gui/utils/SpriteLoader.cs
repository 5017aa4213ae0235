/*
 * Loads the texture or atlas for one AssetLink through the assets loader, turns the result into a
 * sprite cached in SpriteProvider, and dispatches it to every callback added in the meantime.
 * After success or error it drops its callbacks and returns itself to the provider for reuse, and
 * the provider sets a new Link before it is used again.
 */
using Brirerix.assets;
using Brirerix.gui.controls;
using org.osflash.signals;
using System;
using UnityEngine;

namespace Brirerix.gui.utils
{
    class SpriteLoader
    {
        public AssetLink Link;

        public SpriteProvider SpriteProvider;

        public IAssetsLoader AssetsManager;

        private bool _isLoading = false;

        /// <summary>
        /// Created on the first AddCallback and set back to null when each load ends, so a reused
        /// loader starts with no callbacks.
        /// </summary>
        private Signal<AssetLink, Sprite> OnLoadedSgn = null;

        public void AddCallback(Action<AssetLink, Sprite> clb)
        {
            if(OnLoadedSgn == null)
            {
                OnLoadedSgn = new Signal<AssetLink, Sprite>();
            }

            OnLoadedSgn.add(clb);
        }

        public void RemoveCallback(Action<AssetLink, Sprite> clb)
        {
            if (OnLoadedSgn != null)
            {
                OnLoadedSgn.remove(clb);
            }
        }

        public void Load()
        {
            // A call while a load is pending returns at once; every callback added before then is
            // served by that one load.
            if (_isLoading) { return; }
            _isLoading = true;

            if (string.IsNullOrEmpty(Link.AtlasName))
            {
                AssetsManager.LoadAsset<Texture2D>(Link.TrueBundleName, Link.Asset, OnLoaded, OnErrored);
            }
            else
            {
                AssetsManager.LoadAsset<UnityEngine.U2D.SpriteAtlas>(Link.TrueBundleName, Link.AtlasName, OnLoaded, OnErrored);
            }
        }

        private void OnLoaded()
        {
            _isLoading = false;
            if (string.IsNullOrEmpty(Link.AtlasName))
            {
                Texture2D txt = AssetsManager.GetAsset<Texture2D>(Link.TrueBundleName, Link.Asset);
                if (txt != null)
                {
                    SpriteProvider.AddSprite(Link.Key, txt);
                    // Passes the first sprite cached for the key, which is an older one if the key
                    // already had sprites; the atlas branch below passes the new sprite itself.
                    Sprite spr = SpriteProvider.GetFromPull(Link.Key);
                    LoadComplete(Link, spr);
                }
                else
                {
                    this.OnErrored();
                }
            }
            else
            {
                UnityEngine.U2D.SpriteAtlas atlas = AssetsManager.GetAsset<UnityEngine.U2D.SpriteAtlas>(Link.TrueBundleName, Link.AtlasName);
                if (atlas != null)
                {
                    Sprite spr = atlas.GetSprite(Link.Asset);
                    SpriteProvider.AddSprite(Link.Key, spr);
                    LoadComplete(Link, spr);
                }
                else
                {
                    this.OnErrored();
                }
            }
        }

        private void LoadComplete(AssetLink link, Sprite sprite)
        {
            // The signal is detached and the loader pooled before dispatch, so a callback that
            // calls Load again starts a new load with its own signal rather than joining this
            // finished one.
            var callback = OnLoadedSgn;
            OnLoadedSgn = null;
            SpriteProvider.LoaderToPull(this);

            if (callback == null) return;
            callback.dispatch(link, sprite);
        }

        private void OnErrored(string errorMessage = null)
        {
            _isLoading = false;
            // Pending callbacks are dropped without being called, so callers receive neither a
            // sprite nor any notice of the error.
            OnLoadedSgn = null;
            SpriteProvider.LoaderToPull(this);
        }
    }
}
