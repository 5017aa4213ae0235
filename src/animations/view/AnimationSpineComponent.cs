/*
 * Plays Spine skeleton animations for an object, as one kind of animation component. OnSetup
 * creates a child SkeletonAnimation from the data asset, resets this transform and puts all scale
 * and offset on the child. After setup, OnAfterSetup can add a mesh collider. _playAnimation
 * starts a named animation and fires completion callbacks. Very short animations freeze on their
 * first frame, and longer ones loop and report completion through Spine's Complete event. The
 * skeleton does not advance on its own: the owner must call UpdateFrame and LateUpdateFrame, which
 * step it by Time.deltaTime.
 */
namespace Brirerix.animations.view {
    using Brirerix.objects.brirerixObject.view;
    using System;
    using System.Collections.Generic;
    using Brirerix.Glib.utils;
    using Spine;
    using Spine.Unity;
    using UnityEngine;
    using Mivotix.Di;
    using Brirerix.logSystem;

    public class AnimationSpineComponent : AnimationBaseComponent {

        [SerializeField]
        public SkeletonDataAsset SkeletonDataAsset;

        [SpineAnimation("", "SkeletonDataAsset", true, false)]
        public string StartingAnimation;

        [SerializeField]
        public Mesh MeshToCollide;

        private SkeletonAnimation _skeletonAnimation;

        [Inject]
        public LogFacade LogFacade;

        protected override void OnSetup() {
            if (SkeletonDataAsset == null) {
                // With no data asset nothing is created, so _skeletonAnimation stays null and the
                // later methods skip their work or warn.
                return;
            }

            SkeletonDataAsset.GetSkeletonData(false);

            _skeletonAnimation = SkeletonAnimation.NewSkeletonAnimationGameObject(SkeletonDataAsset);
            // A default mix of zero makes each SetAnimation switch at once, with no crossfade from
            // the previous animation.
            _skeletonAnimation.AnimationState.Data.DefaultMix = 0f;

            _skeletonAnimation.BecameVisible = BecameVisible;
            _skeletonAnimation.BecameInvisible = BecameInvisible;

            // This transform is reset to the origin at unit scale, so the child skeleton carries
            // all of the offset and scale.
            this.transform.localPosition = new Vector3(0, 0, 0);
            this.transform.localScale = new Vector3(1f, 1f, 1f);

            // For example, AnimationScale 0.5 and ScaleFactor 2 give the child a scale of 1 on
            // every axis.
            float scale = this.AnimationScale * ScaleFactor;
			// Passing false keeps the new child's local values, so the scale and position set next
			// are measured from this transform.
			_skeletonAnimation.transform.SetParent(this.transform, false);
			_skeletonAnimation.transform.localScale = new Vector3(scale, scale, scale);
            this.UpdateLocalPosition();
			this.OnSortingUpdate();
		}

        protected override void OnOutlineSortingUpdate() {}


        protected override void OnAfterSetup() {
            base.OnAfterSetup();
            if (MeshToCollide != null) {
                // Adds the collider creator only when no MeshCollider is on the skeleton yet, so a
                // second call won't add another.
                if (_skeletonAnimation.gameObject.GetComponent<MeshCollider>() == null) {
                    var mesh_maker = _skeletonAnimation.gameObject.AddComponent<MeshColliderCreator>();
                    mesh_maker.MeshToCollide = MeshToCollide;
                }
            }
        }

        private void UpdateLocalPosition() {
            float offsetX = this.getOffsetX() * XYFactor;
            // The Y offset is negated before scaling. With getOffsetY returning 10 and XYFactor
            // 0.01, the local Y becomes -0.1.
            float offsetY = -this.getOffsetY() * XYFactor;
            
            _skeletonAnimation.transform.localPosition = new Vector3(offsetX, offsetY, 0);
        }

        protected override void OnFlipChange() {

            // The offsets are read again on each flip. Before OnSetup has created the skeleton
            // there is nothing to move.
            if (_skeletonAnimation != null) {
                UpdateLocalPosition();
            }
        }

        public override void OnDestroy() {
            base.OnDestroy();

            if (_skeletonAnimation == null) {
                return;
            }

            // The visibility callbacks are detached before the skeleton component is destroyed.
            _skeletonAnimation.BecameVisible = null;
            _skeletonAnimation.BecameInvisible = null;
            UnityEngine.Object.Destroy(_skeletonAnimation);
        }

        public override List<string> GetAnimationsList(List<string> result = null) {
            
            // Names are appended to the list the caller passes in, which is not cleared first. A
            // new list is made only when none is given.
            if (result == null) {
                result = new List<string>();
            }
            
            if (SkeletonDataAsset == null) {
                return result;
            }
            
            var skeletonData = SkeletonDataAsset.GetSkeletonData(true);

            if (skeletonData == null) {
                return result;
            }
            
            for ( var i = 0; i < skeletonData.Animations.Count; i++ ) {
                var anim = skeletonData.Animations.Items[i];
                
                result.Add(anim.Name);
            }

            return result;
        }

        protected override void _playAnimation(AnimInfo info) {
            // When nothing can be played, the caller's completion callback still runs at once, so
            // code waiting for it goes on.
            if (_skeletonAnimation == null || !FindAnimation(info.aName)) {
                
                Debug.LogWarning("AnimationSpineComponent::PlayAnimation do not exist " + info.aName);

                if (info.animationCompleteDelegate != null) {
                    info.animationCompleteDelegate();    
                }
                
                return;
            }

            BrirerixObjectComponent.AnimationCompleteDelegate mainComplete;

            // A pending callback from an earlier animation is kept to be called after the new one
            // starts, unless it is the same delegate as the new request. For example, playing A
            // with cbA and then B with cbB before A ends starts B and then calls cbA.
            if (this.animationCompleteDelegate != null && !this.animationCompleteDelegate.Equals(info.animationCompleteDelegate)) {
                mainComplete = this.animationCompleteDelegate;
            } else {
                mainComplete = null;
            }

            // Cleared before either branch below may store the new callback in it.
            this.animationCompleteDelegate = null;

            Spine.Animation anim = SkeletonDataAsset.GetSkeletonData(false).FindAnimation(info.aName);
            // Animations of 0.2 seconds or less are treated as a single still frame.
            bool onlyFrame = anim.Duration <= 0.2f;

            // Updates are turned back on here, because an earlier one-frame animation may have
            // frozen the skeleton.
            _skeletonAnimation.preventUpdates = false;
            
            if (_skeletonAnimation.AnimationState.Data.SkeletonData.FindAnimation(info.aName) == null) {
                LogFacade.AppLog(
                    LogCode._420_SPINE_INVALID_ANIMATION_NAME, 
                    string.Format(
                        "Animation name={0} Skeleton name={1}", 
                        info.aName,
                        _skeletonAnimation.name
                    )
                );
            }
            
            if (onlyFrame) {
                // Set without looping and advanced by 0.01 seconds so the pose is applied once.
                // Further updates are then blocked, and the callback runs immediately.
                _skeletonAnimation.AnimationState.SetAnimation(0, info.aName, false);
                _skeletonAnimation.UpdateFrame(0.01f);
                _skeletonAnimation.preventUpdates = true;
                info.animationCompleteDelegate?.Invoke();
            } else {
                this.animationCompleteDelegate = info.animationCompleteDelegate;
                // Longer animations loop. Their completion is reported by the Complete handler and
                // by the timer that StartCurrentAnim starts with the animation's duration.
                _skeletonAnimation.AnimationState.SetAnimation(0, info.aName, true);
                if (info.animationCompleteDelegate != null) {
                    _skeletonAnimation.state.Complete += OnAnimationComplete;
                    StartCurrentAnim(anim.Duration);
                }
            }

            updateVisible();
            // Runs last, after the new animation and visibility are set, so the earlier callback
            // sees the new state.
            mainComplete?.Invoke();
        }

        protected override void OnCompleteHandlerRemoved() {
            if (this._skeletonAnimation != null) {
                _skeletonAnimation.state.Complete -= OnAnimationComplete;
            }
        }

        protected override void OnSortingUpdate() {
            if (_skeletonAnimation == null) {
                return;
            }
            
            // The renderer is fetched again on every sorting update before SortingOrder is applied
            // to it.
            Renderer = _skeletonAnimation.gameObject.GetComponent<Renderer>();
			Renderer.sortingOrder = this.SortingOrder;
        }

        private bool FindAnimation(string animationName) {
            if (animationName == null) {
                // A null name raises an error instead of counting as not found.
                throw new ArgumentNullException("animationName", "AnimationGafComponent.FindAnimation parameter animationName cannot be null.");
            }

            // Each lookup builds a fresh list of all animation names from the skeleton data and
            // scans it in order.
            List<string> animations = GetAnimationsList();

            for (int i = 0; i < animations.Count; i++) {
                if (animationName == animations[i]) {
                    return true;
                }
            }

            return false;
        }

        public override void UpdateFrame() {
            base.UpdateFrame();
			
            // UPDATE SKELETON ANIMATION
			if(_skeletonAnimation) {
				// The skeleton is stepped only from here, by the frame's Time.deltaTime.
				_skeletonAnimation.UpdateFrame(Time.deltaTime);
			}
		}

		public override void LateUpdateFrame() {
			base.LateUpdateFrame();
			
			if(_skeletonAnimation) {
				_skeletonAnimation.LateUpdateFrame();
			}
		}

        private void OnAnimationComplete(TrackEntry trackentry) {
            EndCurrentAnim();
        }

        protected override void OnOutlineEffectChange() {}
    }
}
