/*
 * Loads a Spine skeleton prefab from an asset bundle, instantiates it under this mediator's game
 * object and, while enabled, plays random animations from Data.AnimationNames one after another.
 * dataChanged compares the new data against a private snapshot and returns if nothing changed.
 * Otherwise it clears the current track and then either starts a new load, when the bundle or
 * asset differs or no skeleton exists, or replays on the existing skeleton. Control runs from
 * loadComplete to onLoadComplete to playAnimation. Each finished track goes through trackComplete,
 * which dispatches AnimComplete and starts the next random animation.
 */
using Brirerix.assets;
using Brirerix.logSystem;
using Spine;
using Mivotix.Di;
using UnityEngine;
using AnimationState = Spine.AnimationState;

namespace Brirerix.gui.controls
{
    public class UiSpine : UiMediator<UISpineData>
    {
        [Inject] public IAssetsLoader AssetsManager;
        [Inject] public LogFacade LogFacade;
        
        
        /// <summary>
        /// Snapshot of the last applied data; it lets dataChanged skip repeated assignments of
        /// equal data.
        /// </summary>
        private readonly UISpineData _data = new UISpineData();
        
        /// <summary>
        /// Picked once in init, so every animation of this instance uses the same flip when
        /// UseRandomFlip is set.
        /// </summary>
        private bool _isFlipped = false;
        private GameObject _animationGameObject;
        private Spine.Unity.SkeletonGraphic _skeleton;
        private TrackEntry _track;
        private string _animationName;
        private org.osflash.signals.Signal _animComplete;
        public org.osflash.signals.Signal AnimComplete
        {
            get
            {
                if (this._animComplete == null)
                {
                    this._animComplete = new org.osflash.signals.Signal();
                }

                return this._animComplete;
            }
        }


        private string _bundle;
        private string _asset;
        private bool _isLoading;
        /// <summary>
        /// Blocks a nested manual trackComplete. While it is set, an already-complete track started
        /// from inside that call is not completed by hand again, so the manual recursion is at most
        /// one level deep.
        /// </summary>
        private bool _isChainingByHand;

        protected override void init()
        {
            base.init();
            
            _isFlipped = Mat.RandomBoolean();

            foreach (Transform child in this.gameObject.transform)
            {
                Object.Destroy(child.gameObject);
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();
            
            if (_data.Equals(Data))
                return;
            
            _data.CopyFrom(Data ?? new UISpineData());

            clearTrack();

            if (this.Data == null)
            {
                this.stopLoad();
                this.DestroyObject();
                return;
            }

            // The pending load is stopped first so an old loadComplete cannot arrive for a
            // different asset. A load of the same asset still in progress also lands here, since
            // _skeleton stays null until it finishes.
            if (this._skeleton == null || _bundle != this.Data.AssetLink.TrueBundleName || _asset != this.Data.AssetLink.Asset)
            {
                this.stopLoad();
                this.DestroyObject();
                this._bundle = this.Data.AssetLink.TrueBundleName;
                this._asset = this.Data.AssetLink.Asset;
                this._isLoading = true;
                this.AssetsManager.LoadAsset<GameObject>(this._bundle, this._asset, this.loadComplete);
            }
            else
            {
                this.onLoadComplete();
            }
        }

        private void clearTrack()
        {
            if (_track != null)
            {
                // Unsubscribes before clearing so this instance no longer reacts to the old track.
                _track.Complete -= trackComplete;
                if (_skeleton != null && _skeleton.AnimationState != null)
                    _skeleton.AnimationState.ClearTracks();
                _track = null;
            }
        }
        
        private void loadComplete()
        {
            this.DestroyObject();
            this._animationGameObject =
                GameObject.Instantiate<GameObject>(this.AssetsManager.GetAsset(this._bundle, this._asset), gameObject.transform);
            this._skeleton = this._animationGameObject.GetComponent<Spine.Unity.SkeletonGraphic>();
            if (this._skeleton.AnimationState != null)
                this._skeleton.AnimationState.Data.DefaultMix = 0f;
            this.onLoadComplete();
        }

        private void onLoadComplete()
        {
            if (Data.UseRandomFlip)
            {
                _skeleton.initialFlipX = _isFlipped;
            }
            if (this.State == UiMediatorState.Enabled)
            {
                this.playAnimation(Mat.RandomElement(this.Data.AnimationNames), this.Data.UseRandomFrame);
            }
        }

        private void playAnimation(string animationName, bool useRandomFrame)
        {
            // Recorded before the state checks, so enable can restart this animation even when the
            // call returns early.
            this._animationName = animationName;
            if (this.State != UiMediatorState.Enabled || this._skeleton == null || this._skeleton.AnimationState == null)
                return;
            clearTrack();
            if (Data.UseRandomFlip && this._skeleton.Skeleton.FlipX != _isFlipped)
            {
                _skeleton.Skeleton.FlipX = _isFlipped;
            }
            if (this._skeleton.AnimationState.Data.SkeletonData.FindAnimation(this._animationName) == null)
            {
                // A missing animation is only logged; SetAnimation below is still called with that
                // name.
                this.LogFacade.AppLog(420, $"Animation name={this._animationName} Skeleton name={this._skeleton.name} " + $"AnimationGameObject bundle={this._bundle} asset={this._asset}");
            }
            
            this._track = this._skeleton.AnimationState.SetAnimation(0, this._animationName, false);
            this._skeleton.Update(0);
            if (useRandomFrame)
            {
                // Starts somewhere inside the clip: with AnimationStart 0, AnimationEnd 2 and
                // Mat.Random() returning 0.25, TrackTime becomes 0.5.
                this._track.TrackTime = (this._track.AnimationEnd - this._track.AnimationStart) * (float) Mat.Random();
            }
            else
            {
                this._track.TrackTime = 0;
            }

            this._track.Complete += trackComplete;
            // A track that is already complete (for example a zero-length clip) would never raise
            // Complete, so the chain is continued by hand, one step at a time.
            if (this._track.IsComplete && !this._isChainingByHand)
            {
                this._isChainingByHand = true;
                try
                {
                    this.trackComplete(this._track);
                }
                finally
                {
                    this._isChainingByHand = false;
                }
            }
        }

        private void trackComplete(TrackEntry track)
        {
            if (_animComplete != null)
            {
                this._animComplete.dispatch();
            }
            if (this.State == UiMediatorState.Enabled && this._skeleton != null)
            {
                // Chained animations start from the beginning; only the first one after load or
                // enable can start at a random frame.
                this.playAnimation(Mat.RandomElement(this.Data.AnimationNames), false);
            }
        }

        private void stopLoad()
        {
            // Cancels only a pending load whose bundle and asset names are both known; the flag is
            // cleared in every case.
            if (_isLoading && !string.IsNullOrEmpty(_asset) && !string.IsNullOrEmpty(_bundle))
                this.AssetsManager.StopLoad(this._bundle, this._asset, this.loadComplete);
            this._isLoading = false;
        }

        protected override void enable()
        {
            base.enable();
            if (!string.IsNullOrEmpty(_animationName))
            {
                playAnimation(_animationName, true);
            }
        }

        protected override void disable()
        {
            // Track and load are dropped before base.disable, so no track completion or pending
            // load callback reaches a disabled mediator.
            this.clearTrack();
            this.stopLoad();
            base.disable();
        }

        public override void Destroy(bool destroyGameObject = true)
        {
            if (this._animComplete != null)
            {
                // Listeners are removed and the signal is dropped; reading AnimComplete afterwards
                // creates a fresh one.
                this._animComplete.removeAll();
                this._animComplete = (org.osflash.signals.Signal) null;
            }
            this.clearTrack();
            this.stopLoad();
            this.DestroyObject();
            base.Destroy(destroyGameObject);
        }

        private void DestroyObject()
        {
            if (this._animationGameObject != (Object) null)
            {
                Object.Destroy(this._animationGameObject);
                this._animationGameObject = (GameObject) null;
            }

            this._skeleton = null;
        }
    }
}
