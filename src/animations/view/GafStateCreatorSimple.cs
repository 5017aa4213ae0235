/*
 * Builds one game object per GAF clip from its prefab and keeps it for reuse. Switching back to a
 * clip shows the object that was already built instead of a new copy. Objects are never destroyed
 * on a state change, only hidden by the base class. The destroy step destroys all of them at once.
 */
namespace Brirerix.animations.view {
    using GAF.Core;
    using System.Collections.Generic;
    using UnityEngine;

    class GafStateCreatorSimple : GafStateCreatorBase {
    
        private Dictionary<GafMovieClip, GameObject> _gafAnimationGameObjects;

        protected override void init() {
            _gafAnimationGameObjects = new Dictionary<GafMovieClip, GameObject>();
        }

        protected override void destroy() {
            if (this._gafAnimationGameObjects != null) {
                foreach (var item in this._gafAnimationGameObjects.Values) {
                    GameObject.Destroy(item);
                }
                this._gafAnimationGameObjects.Clear();
                this._gafAnimationGameObjects = null;
            }
        }

        private GameObject getGafAnimationGameObject(GafMovieClip aGafMovieClip) {
            // The dictionary is made again if destroy has already set it to null.
            if (this._gafAnimationGameObjects == null || !this._gafAnimationGameObjects.ContainsKey(aGafMovieClip)) {
                if (this._gafAnimationGameObjects == null) {
                    this._gafAnimationGameObjects = new Dictionary<GafMovieClip, GameObject>();
                }
                
                var obj = GameObject.Instantiate(aGafMovieClip.ClipPrefab);
                this.SetupObjectTransform(obj, aGafMovieClip);
                AdjustObjectCollider(obj);

                this._gafAnimationGameObjects[aGafMovieClip] = obj;
            }
            
            return _gafAnimationGameObjects[aGafMovieClip];
        }

        protected override void disposePrevState() {
            
        }

        protected override void changeState() {
            this._currentGameObject = getGafAnimationGameObject(this.CurrentState);
            _currentMC = _currentGameObject.GetComponent<GAFBakedMovieClip>();
            // The clip and its renderer are turned back on, because an earlier Change may have
            // disabled them.
            _currentMC.enabled = true;
            var renderer = _currentGameObject.GetComponent<Renderer>();
            if (renderer != null) {
                renderer.enabled = true;
            }
        }
    }
}
