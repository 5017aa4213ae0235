/*
 * Gets the game objects for GAF states from a shared GafAnimationCache. Each state change returns
 * the previous entry to the cache and takes an entry for the new state, which is then parented,
 * scaled and exposed as the current object and clip.
 */
namespace Brirerix.animations.view {
    using GAF.Core;
    using UnityEngine;

    class GafStateCreatorCache : GafStateCreatorBase {

        private GafAnimationCache _animationCache;
        private GafAnimationCacheEntry _cacheEntry;

        protected override void init() {
            this._animationCache = GafAnimationCache.GetInstance();
        }
        
        protected override void destroy() {
            // Runs before the base Destroy clears _currentGameObject, which the release below
            // needs to be non-null.
            ReleaseCacheEntry();
        }

        protected override void disposePrevState() {
            ReleaseCacheEntry();
        }

        protected override void changeState() {
            this._cacheEntry = this._animationCache.GetOrInit(CurrentState);
            this.SetupObjectTransform(_cacheEntry.GameObject, _cacheEntry.GafMovieClip);
            AdjustObjectCollider(_cacheEntry.GameObject);
            
            this._currentGameObject = _cacheEntry.GameObject;
            this._currentMC = _cacheEntry.GAFBakedMovieClip;
        }

        private void ReleaseCacheEntry() {
            if (this._cacheEntry == null) {
                return;
            }

            // With no current object, the entry is not returned to the cache and stays held.
            if (this._currentGameObject == null) {
                return;
            }

            this._currentMC = null;
            this._currentGameObject = null;

            // Entries are returned only while the cache is still live.
            if (!this._animationCache.IsDisposed) {
                this._animationCache.Add(this._cacheEntry);
            }
            this._cacheEntry = null;
        }
    }
}
