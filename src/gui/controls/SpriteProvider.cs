/*
 * Caches sprites by AssetLink key and fills missing ones from the assets loader. It builds a
 * sprite at once when the asset or atlas is already loaded, and otherwise loads it through
 * SpriteLoader objects. At most one loader runs per key at a time; each loader hands itself back
 * through LoaderToPull when it is done and waits in _loadersPull for reuse. Destroy clears the
 * idle loaders, destroys every cached sprite and empties the cache.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Glib.utils;
using Brirerix.assets;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls
{
    public class SpriteProvider
    {
        [Inject]
        public IAssetsLoader AssetsManager;

        #region Spirites storage
        // Хранит спрайты, загруженные в ассет-менеджер, т.е. уже приведённые к нужному разрешению и перелинкованные
        private  Dictionary<string, List<Sprite>> _sprites = new Dictionary<string, List<Sprite>>();
        #endregion

        #region Loaders (temporary)

        private List<SpriteLoader> _loadersPull = new List<SpriteLoader>();
        /// <summary>
        /// Loaders at work, keyed by link key; a second Load for the same key joins the running
        /// loader.
        /// </summary>
        private Dictionary<string, SpriteLoader> _currentLoaders = new Dictionary<string, SpriteLoader>();

        #endregion

        public void Destroy()
        {
            _loadersPull.Clear();
            foreach (var bundle in _sprites.Values)
            {
                foreach (var sprite in bundle)
                {
                    GameObject.Destroy(sprite);
                }

                bundle.Clear();
            }

            _sprites.Clear();
        }

        public Sprite GetSprite(AssetLink link)
        {
            // A null key returns null without touching the cache.
            if (link.Key == null) return null;

            Sprite sprite = GetFromPull(link.Key);
            if (sprite != null)
            {
                return sprite;
            }

            // The cache is tried first. After that a sprite is built only if the bundle already
            // holds the asset or atlas, so this method never starts a load.
            if (HasAsset(link))
            {
                return getLoadedSprite(link);
            }

            return null;
        }

        /// <summary>
        /// When there is an atlas name, the atlas is checked, not the individual sprite inside it.
        /// </summary>
        public bool HasAsset(AssetLink link)
        {
            if (String.IsNullOrEmpty(link.AtlasName))
            {
                return AssetsManager.ContainsAsset(link.TrueBundleName, link.Asset);
            }

            return AssetsManager.ContainsAsset(link.TrueBundleName, link.AtlasName);
        }

        public Sprite GetFromPull(string key)
        {
            List<Sprite> spriteList = _sprites.Get(key);
            if (spriteList != null && spriteList.Count > 0)
            {
                 return spriteList[0];
            }

            return null;
        }

        private Sprite getLoadedSprite(AssetLink link)
        {
            if (String.IsNullOrEmpty(link.AtlasName))
            {
                Texture2D txt = AssetsManager.GetAsset<Texture2D>(link.TrueBundleName, link.Asset);
                if (txt != null)
                {
                    AddSprite(link.Key, txt);
                    return GetFromPull(link.Key);
                }
            }
            else
            {
                UnityEngine.U2D.SpriteAtlas atlas = AssetsManager.GetAsset<UnityEngine.U2D.SpriteAtlas>(link.TrueBundleName, link.AtlasName);
                if(atlas != null)
                {
                    // If the atlas lacks the sprite, AddSprite ignores the null, and the result
                    // may be null or a sprite cached earlier under this key.
                    Sprite spr = atlas.GetSprite(link.Asset);
                    AddSprite(link.Key, spr);
                    return GetFromPull(link.Key);
                }
            }

            return null;
        }

        /// <summary>
        /// Only detaches the callback; the loader keeps running and still caches the sprite.
        /// </summary>
        public void StopLoad(AssetLink link, Action<AssetLink, Sprite> complete)
        {
            string key = link.Key;
            if (string.IsNullOrEmpty(key)) { return; }

            SpriteLoader loader = _currentLoaders.ContainsKey(key) ? _currentLoaders[key] : null;
            if (loader != null)
            {
                loader.RemoveCallback(complete);
            }
        }

        public void Load(AssetLink link, Action<AssetLink,Sprite> complete)
        {
            string key = link.Key;
            if (string.IsNullOrEmpty(key)) { return; }

            // A running loader is reused, so loader.Load below returns at once because it is
            // already loading, and the new callback shares the result.
            SpriteLoader loader = _currentLoaders.ContainsKey(key) ? _currentLoaders[key] : null;
            if (loader == null)
            {
                if (_loadersPull.Count > 0)
                {
                    loader = _loadersPull[0];
                    _loadersPull.RemoveAt(0);
                }
                else
                {
                    loader = new SpriteLoader();
                    loader.AssetsManager = this.AssetsManager;
                    loader.SpriteProvider = this;
                }
                _currentLoaders[key] = loader;
                loader.Link = link;
               
            }
            loader.AddCallback(complete);
            loader.Load();            
        }

        internal void LoaderToPull(SpriteLoader loader)
        {
            // Removes the loader by the key of its current Link, so Link must still hold the
            // loaded link when this is called.
            _currentLoaders.Remove(loader.Link.Key);
            _loadersPull.Add(loader);
        }

        public void AddSprite(string key, Texture2D texture)
        {
            // The sprite covers the whole texture with a centred pivot; for a 256 by 128 texture
            // the rect is (0, 0, 256, 128) and the pivot (0.5, 0.5).
            Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            AddSprite(key, sprite);
        }
        public void AddSprite(string key, Sprite sprite)
        {
            if (sprite != null)
            {
                List<Sprite> list = _sprites.Get(key);
                if (list == null)
                {
                    list = new List<Sprite>();
                    _sprites[key] = list;
                }
                list.Add(sprite);
            }
        }
    }
}
