/*
 * Holds the shared state of an animated map-object view and passes changes on to subclass hooks.
 * The sorting, outline and outline-effect setters store their value, but call their hook only
 * after Setup has run. Setup calls OnSetup, marks the view set up, then runs all three hooks once
 * through OnAfterSetup, so values set earlier still take effect. The visible and on-camera flags
 * together decide whether the view is registered with the update behavior, whose UpdateFrame calls
 * time out the current animation. Every completion goes through RemoveAnimationCompleteHandler,
 * which clears the stored callback and the active flag before it invokes the callback.
 */
namespace Brirerix.animations.view {
    using System.Collections.Generic;
    using Brirerix.Glib.utils;
    using Brirerix.objects.brirerixObject.view;
    using Brirerix.ov;
    using global::Glib.utils;
    using UnityEngine;

    /// <summary>
    /// Base of the animated views of map objects. Frames come from AnimationUpdateBehavior, which
    /// updates the component only while it is visible and on camera. A completion callback is
    /// reported once: by the subclass through EndCurrentAnim, or when the time given to
    /// StartCurrentAnim has passed.
    /// </summary>
    public abstract class AnimationBaseComponent : MonoBehaviour, IAnimationComponent {

        /// <summary>
        /// Scale of the prefab's own art; multiplied by ScaleFactor from the view info.
        /// </summary>
        [SerializeField]
        public float AnimationScale = 1f;

        public AnimationUpdateBehavior UpdateBehavior { get; set; }
        public ICoroutineContainer CoroutineContainer { get; set; }
        public bool AnimationCacheEnabled { get; set; }
        public float ScaleFactor { get; set; } = 1f;
        public float XYFactor { get; set; } = 1f;
        public ObjectViewOffset ObjectViewOffset { get; set; }

        protected Renderer Renderer { get; set; }
        /// <summary>
        /// Cleared by RemoveAnimationCompleteHandler before it is invoked, so one end of an
        /// animation calls it at most once.
        /// </summary>
        protected BrirerixObjectComponent.AnimationCompleteDelegate animationCompleteDelegate;

        private BrirerixObjectMediatorBase _mediator;
        private bool _isFlipped;
        private bool _visible = true;
        private bool _onCamera = true;
        /// <summary>
        /// False until Setup sets it; while it is false, the sorting and outline setters only store
        /// their values, and OnAfterSetup applies them later.
        /// </summary>
        private bool _isSetup;
        private int _sortingOrder;
        private int _outlineSortingOrder;
        private OutlineEffect _outlineEffect;
        /// <summary>
        /// Together with _currentAnimEndTime, this is the timeout state: started at Time.time 10.0
        /// with duration 2.5, the animation ends at the first UpdateFrame with Time.time at or past
        /// 12.5.
        /// </summary>
        private bool _currentAnimActive;
        private float _currentAnimEndTime;

        public void SetMediator(BrirerixObjectMediatorBase mediator) {
            _mediator = mediator;
        }

        public BrirerixObjectMediatorBase GetMediator() {
            return _mediator;
        }

        /// <summary>
        /// Drops any pending callback without invoking it; updateVisible is not called here, so
        /// registration changes only at the next Setup or visibility change.
        /// </summary>
        public virtual void Init() {
            _visible = true;
            _onCamera = true;
            _currentAnimActive = false;
            animationCompleteDelegate = null;
        }

        public void Setup() {
            OnSetup();
            // Set between the two calls: setters run inside OnSetup do not fire their hooks, and
            // OnAfterSetup then pushes the stored values.
            _isSetup = true;
            OnAfterSetup();
            // Registers with the update behavior when visible and on camera, using the Renderer
            // that OnSetup may have set.
            updateVisible();
        }

        protected abstract void OnSetup();

        protected virtual void OnAfterSetup() {
            OnSortingUpdate();
            OnOutlineSortingUpdate();
            OnOutlineEffectChange();
        }

        public int SortingOrder {
            get { return _sortingOrder; }
            set {
                if (_sortingOrder == value) return;
                _sortingOrder = value;
                if (_isSetup) OnSortingUpdate();
            }
        }

        public int OutlineSortingOrder {
            get { return _outlineSortingOrder; }
            set {
                if (_outlineSortingOrder == value) return;
                _outlineSortingOrder = value;
                if (_isSetup) OnOutlineSortingUpdate();
            }
        }

        public OutlineEffect OutlineEffect {
            get { return _outlineEffect; }
            set {
                if (_outlineEffect == value) return;
                _outlineEffect = value;
                if (_isSetup) OnOutlineEffectChange();
            }
        }

        public bool IsFlipped {
            get { return _isFlipped; }
            set {
                if (_isFlipped == value) return;
                _isFlipped = value;
                // Unlike the setters above, this hook runs even before Setup.
                OnFlipChange();
            }
        }

        protected virtual void OnSortingUpdate() {}
        protected virtual void OnOutlineSortingUpdate() {}
        protected virtual void OnOutlineEffectChange() {}
        protected virtual void OnFlipChange() {}
        protected virtual void OnCompleteHandlerRemoved() {}

        /// <summary>
        /// The view offset for the current flip, in source units; 0 without an offset.
        /// </summary>
        protected float getOffsetX() {
            return ObjectViewOffset != null ? ObjectViewOffset.GetX(IsFlipped) : 0f;
        }

        protected float getOffsetY() {
            return ObjectViewOffset != null ? ObjectViewOffset.GetY(IsFlipped) : 0f;
        }

        public abstract List<string> GetAnimationsList(List<string> result = null);

        public void PlayAnimation(AnimInfo info) {
            _playAnimation(info);
        }

        protected abstract void _playAnimation(AnimInfo info);

        public void SetVisible(bool visible) {
            if (_visible == visible) return;
            _visible = visible;
            updateVisible();
        }

        protected void BecameVisible() {
            _onCamera = true;
            updateVisible();
        }

        protected void BecameInvisible() {
            _onCamera = false;
            updateVisible();
        }

        /// <summary>
        /// Shows or hides the renderer, and takes frame updates only while shown and on camera.
        /// </summary>
        protected void updateVisible() {
            // Only _visible drives the renderer; leaving the camera stops frame updates but keeps
            // the renderer enabled.
            if (Renderer != null) Renderer.enabled = _visible;
            if (UpdateBehavior == null) return;
            if (_visible && _onCamera) UpdateBehavior.Register(this);
            else UpdateBehavior.Unregister(this);
        }

        public Bounds GetBounds() {
            // Without a renderer, this is a zero-size box at the object's position.
            return Renderer != null ? Renderer.bounds : new Bounds(transform.position, Vector3.zero);
        }

        /// <summary>
        /// The current animation reports completion after duration seconds at the latest.
        /// </summary>
        protected void StartCurrentAnim(float duration) {
            _currentAnimActive = true;
            _currentAnimEndTime = Time.time + duration;
        }

        /// <summary>
        /// Ends the current animation once: the handler is removed before the callback runs, so
        /// the callback may play the next animation.
        /// </summary>
        protected void EndCurrentAnim() {
            // Stops a second end, e.g. a timeout arriving after the subclass has already ended the
            // animation.
            if (!_currentAnimActive) return;
            RemoveAnimationCompleteHandler(true);
        }

        public void RemoveAnimationCompleteHandler(bool invokeAnimationCompleteHandler) {
            // Copied and cleared before the call, so a callback that plays the next animation and
            // stores a new delegate keeps that new delegate.
            var handler = animationCompleteDelegate;
            animationCompleteDelegate = null;
            _currentAnimActive = false;
            OnCompleteHandlerRemoved();
            if (invokeAnimationCompleteHandler && handler != null) handler();
        }

        public void RemoveAnimationCompleteHandler(BrirerixObjectComponent.AnimationCompleteDelegate handler) {
            // Only the handler currently stored is removed, and it is not invoked; a different or
            // already replaced handler is ignored.
            if (animationCompleteDelegate == null || !animationCompleteDelegate.Equals(handler)) return;
            RemoveAnimationCompleteHandler(false);
        }

        public virtual void UpdateFrame() {
            // Runs only while the view is registered, so an off-camera view's timeout fires at its
            // first frame back on camera.
            if (_currentAnimActive && Time.time >= _currentAnimEndTime) EndCurrentAnim();
        }

        public virtual void LateUpdateFrame() {}

        public virtual void OnDestroy() {
            if (UpdateBehavior != null) UpdateBehavior.Unregister(this);
            // Drops the pending callback without invoking it.
            RemoveAnimationCompleteHandler(false);
        }
    }
}
