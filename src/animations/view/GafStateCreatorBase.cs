/*
 * Base for switching the GAF clip an animation object currently shows. Init stores the parent
 * transform and scale values, and must run before Change. Change hides the current baked clip,
 * lets the subclass dispose of the previous state, records the target, and lets the subclass
 * produce the new game object and baked clip. Destroy calls the subclass destroy before clearing
 * the current clip, state and object.
 */
namespace Brirerix.animations.view {
    using GAF.Core;
    using UnityEngine;

    abstract class GafStateCreatorBase {

        private Transform _transform;
        private float _scaleFactor;
        private float _animationScale;

        protected GameObject _currentGameObject;
        protected GAFBakedMovieClip _currentMC;
        private GafMovieClip _currentState;
        public GafMovieClip CurrentState => this._currentState;
        public GameObject CurrentGameObject => _currentGameObject;
        public GAFBakedMovieClip CurrentMC => _currentMC;

        public void Init(Transform transform, float scaleFactor, float animationScale) {
            this._transform = transform;
            this._scaleFactor = scaleFactor;
            this._animationScale = animationScale;
            init();
        }

        public void Destroy() {
            destroy();
            _currentMC = null;
            _currentState = null;
            _currentGameObject = null;
        }

        public void Change(GafMovieClip target) {
            if (this._currentState == target) {
                // Asking for the clip that is already current does nothing, so it is not hidden
                // and rebuilt.
                return;
            }

            if (this._currentMC != null) {
                if (this._currentMC.cachedRenderer != null) {
                    this._currentMC.cachedRenderer.enabled = false;
                }
                this._currentMC.enabled = false;
            }
            
            disposePrevState();
            _currentState = target;
            changeState();
        }

        protected static void AdjustObjectCollider(GameObject obj) {
            var mc = obj.GetComponent<MeshCollider>();
            if (mc != null) {
                // Toggling twice assigns the property twice and leaves the flag at its starting
                // value.
                mc.convex = !mc.convex;
                mc.convex = !mc.convex;
            }
        }

        protected void SetupObjectTransform(GameObject obj, GafMovieClip aGafMovieClip) {
            obj.transform.SetParent(this._transform, false);
            // For example, animationScale 0.5 and scaleFactor 2 give a scale of 1, and a clip at X
            // 20, Y 30 is placed at (20, -30, 0), with Y flipped.
            obj.transform.localScale = Vector3.one * (this._animationScale * this._scaleFactor);
            obj.transform.localPosition = new Vector3(aGafMovieClip.X * (this._animationScale * this._scaleFactor),
            -aGafMovieClip.Y * (this._animationScale * this._scaleFactor),
            0);
        }

        protected abstract void init();
        protected abstract void destroy();
        protected abstract void disposePrevState();
        protected abstract void changeState();
    }
}
