/*
 * Keeps the fence layout of the current location in step with object events by feeding fence
 * models into a FenceObjectsManager and pushing redraws back to their mediators. Init must run
 * after injection. It registers this class as the layout's view updater and subscribes to
 * location, move, add, remove and deploy signals. If a location is already loaded, it builds the
 * layout at once. A fence being deployed is tracked with its mediator from deploy start until it
 * is either added to the location or its deploy finishes.
 */
using System;
using Brirerix.locations;
using Brirerix.objects.brirerixObject.view;
using Brirerix.gameModes;
using Mivotix.Di;

namespace Brirerix.objects
{
    public class FenceManager : FenceObjectsManager.IObjectViewUpdater, IFenceManager
    {
        [Inject] public LocationSignals LocationSignals;
        [Inject] public ILocationModule LocationModule;
        [Inject] public GameModeSignals GameModeSignals;
        [Inject] public BrirerixObjectSignals BrirerixObjectSignals;

        private ILocation _location;

        private readonly FenceObjectsManager _fenceObjectsManager = new FenceObjectsManager();

        private FenceObjectModel _deployFence;
        private FenceMediator _deployFenceMediator;

        public void Init()
        {
            // Set before the OnLocationBuildFinish call below, which adds objects to the layout.
            _fenceObjectsManager.ObjectViewUpdater = this;

            LocationSignals.BuildFinish.add(OnLocationBuildFinish);
            if (LocationModule.Current != null)
            {
                OnLocationBuildFinish(LocationModule.Current);
            }

            GameModeSignals.MoveObject.add(OnMoveObject);
            // A move and its confirmation both go through the same remove-and-re-add path.
            GameModeSignals.MoveObjectConfirm.add(OnMoveObject);
            BrirerixObjectSignals.OnRemoved.add(OnObjectRemove);
            BrirerixObjectSignals.OnAdded.add(OnObjectAdd);

            GameModeSignals.DeployModeStart.add(OnDeployModeStart);
            GameModeSignals.DeployModeUpdate.add(OnDeployModeUpdate);
            GameModeSignals.DeployModeFinish.add(OnDeployModeFinish);
        }

        private void OnDeployModeStart(BrirerixObjectModel objectModel, BrirerixObjectMediatorBase mediator)
        {
            var fence = objectModel as FenceObjectModel;
            if (fence == null)
            {
                return;
            }
            // Only one fence can be deployed at a time; a second start before the first ends
            // throws.
            if (_deployFence != null)
            {
                throw new Exception("deploy is not finished");
            }
            _deployFence = fence;
            _deployFenceMediator = mediator as FenceMediator;

            // The deploy fence enters the layout as soon as deployment starts.
            _fenceObjectsManager.AddObject(_deployFence);
        }

        private void OnDeployModeUpdate(BrirerixObjectModel objectModel, BrirerixObjectMediatorBase mediator)
        {
            if (_deployFence == null || objectModel != _deployFence)
            {
                return;
            }
            OnMoveFence(_deployFence);
        }

        private void OnDeployModeFinish(BrirerixObjectModel objectModel, BrirerixObjectMediatorBase mediator)
        {
            if (_deployFence == null || objectModel != _deployFence)
            {
                return;
            }
            // A deploy that finishes without an add takes the fence back out of the layout.
            _fenceObjectsManager.RemoveObject(_deployFence);
            _deployFence = null;
            _deployFenceMediator = null;
        }

        private void OnObjectAdd(BrirerixObjectModel objectModel)
        {
            var fence = objectModel as FenceObjectModel;
            if (fence == null)
            {
                return;
            }
            // When the added object is the deploy fence, it is already in the layout, so it is
            // only re-placed and the deploy state is cleared. A later DeployModeFinish then finds
            // no deploy fence and leaves the layout alone.
            if (_deployFence != null && _deployFence == fence)
            {
                OnMoveFence(_deployFence);
                _deployFence = null;
                _deployFenceMediator = null;
                return;
            }
            _fenceObjectsManager.AddObject(fence);
        }

        private void OnObjectRemove(BrirerixObjectModel objectModel)
        {
            var fence = objectModel as FenceObjectModel;
            if (fence != null)
            {
                _fenceObjectsManager.RemoveObject(fence);
            }
        }

        private void OnMoveObject(BrirerixObjectModel objectModel)
        {
            var fence = objectModel as FenceObjectModel;
            if (fence != null) {
                OnMoveFence(fence);
			}
        }

        private void OnMoveFence(FenceObjectModel fenceObject)
        {
			// The fence is removed and added again so that its place in the layout matches its
			// current position.
			var removeRes = _fenceObjectsManager.RemoveObject(fenceObject);
            var addRes = _fenceObjectsManager.AddObject(fenceObject);
            // When AddObject returns false, the fence is flagged as a pillar and its view is
            // refreshed with both change flags set.
            if (!addRes)
            {
                fenceObject.IsPillar = true;
                UpdateFenceView(fenceObject, true, true);
            }
        }

        private void OnLocationBuildFinish(ILocation location)
        {
            _location = location;

            // Reset clears the previous layout before every fence of the new location is added.
            _fenceObjectsManager.Reset();

            var fences = location.GetObjects<FenceObjectModel>(null);
            foreach (var fenceObject in fences)
            {
                _fenceObjectsManager.AddObject(fenceObject);
            }
        }

        public void UpdateFenceView(FenceObjectModel objectModel, bool stateChange, bool flipChange)
        {
            // The deploy fence is updated through the mediator captured at deploy start instead of
            // a lookup by Uid in the location.
            if(_deployFence == objectModel)
            {
                if(_deployFenceMediator != null)
                {
                    _deployFenceMediator.OnFenceUpdate();
                }
                return;
			}

            if (_location != null)
            {
                // If there is no location yet, or the mediator isn't a FenceMediator, nothing is
                // updated.
                var mediator = _location.GetMediator(objectModel.Uid) as FenceMediator;
                if (mediator != null)
                {
                    mediator.OnFenceUpdate();
                }
            }
        }
    }
}
