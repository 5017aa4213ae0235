/*
 * Extends the UI Image with an asset reference (bundle, atlas and asset name) and an optional
 * loading placeholder. Validate hands the component to the shared ImageSystem. UpdateSprite sets
 * or clears the sprite, keeps the image disabled while it is empty, and shows or hides the
 * placeholder to match. ExecuteInEditMode makes Start and OnDestroy run in the editor too, which
 * is why both check Application.isPlaying.
 */
using Brirerix.gui.utils;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Brirerix.gui.comp {
    [ExecuteInEditMode]
    [AddComponentMenu("Game/CompImage")]
    public class CompImage : UnityEngine.UI.Image {
        [SerializeField] public string Bundle;
        [SerializeField] public string AtlasName;
        [SerializeField] public string Asset;
        [SerializeField] public bool EnablePreloader;
        [SerializeField] public GameObject LoaderPrefab;

        private GameObject _loader;

        /// <summary>
        /// In play mode the serialized sprite is cleared first, so the image stays hidden, or shows
        /// the placeholder, until a sprite is supplied. In the editor the sprite is kept.
        /// </summary>
        void Start() {
            if (Application.isPlaying)
                UpdateSprite(null);
            Validate();
        }

        /// <summary>
        /// Copies the link into the serialized fields, taking TrueBundleName rather than Bundle for
        /// the bundle, then re-validates.
        /// </summary>
        public void Validate(AssetLink assetLink) {
            Asset = assetLink.Asset;
            Bundle = assetLink.TrueBundleName;
            AtlasName = assetLink.AtlasName;
            Validate();
        }

        public void Validate () {
            UnityEngine.UI.UIEngine.Instance.Manager.ImageSystem.Validate(this);
        }

        private AssetLink _assetLink;
        /// <summary>
        /// Refills the cached link from the serialized fields on every read, so later edits show up
        /// on the next access.
        /// </summary>
        public AssetLink AssetLink {
            get {
                _assetLink.Asset = Asset;
                _assetLink.Bundle = Bundle;
                _assetLink.AtlasName = AtlasName;
                return _assetLink;
            }
        }

        public void UpdateSprite(Sprite sprite) {
            if (IsDestroyed()) return;
            this.sprite = sprite;
            enabled = this.sprite != null;
            UpdatePreloader();
        }

        public void UpdatePreloader () {
            if (sprite == null && EnablePreloader) {
                 showLoading();
            } else {
                hideLoading();
            }
        }

        private void hideLoading () {
            if (_loader)
                _loader.SetActive(false);
        }

        /// <summary>
        /// The placeholder is instantiated from LoaderPrefab as a child only on first need and is
        /// reused after that. Renaming it drops the (Clone) suffix that Instantiate adds.
        /// </summary>
        private void showLoading () {
            if (_loader) {
                _loader.SetActive(true);
            } else if (LoaderPrefab != null){
                _loader = Instantiate(LoaderPrefab, transform);
                _loader.name = LoaderPrefab.name;
            }
        }

        /// <summary>
        /// Destroy is not allowed outside play mode, so the editor path uses DestroyImmediate.
        /// </summary>
        void OnDestroy() {
            if (_loader != null) {
                if  (Application.isPlaying)
                    Destroy(_loader);
                else
                    DestroyImmediate(_loader);
                _loader = null;
            }
        }
    }
}
