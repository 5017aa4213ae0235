/*
 * Base for commands that let the player place a new object on the map in move mode. Start builds a
 * temporary model at the cell under the screen center and creates its mediator raised on Z. It
 * then sets up the move UI, a footprint view and a Z tweener, switches GameModeManager to Move
 * with this command as handler, and can snap the object to a preferred position. Subclasses call
 * SetObjectId before Start, then PlaceComplete and DestroyObject once placement is confirmed, and
 * DestroyPlainView when the mode ends. Game mode signals report the start, each position update
 * and the finish.
 */
using System;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.gameModes;
using Brirerix.gameObjs;
using Brirerix.gui.controls.mapEditor;
using Brirerix.inputs;
using Brirerix.locations;
using Brirerix.model.deploy;
using Brirerix.model.proxy;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov.info;
using Brirerix.utils.shapeGfx;
using Mivotix.Di;
using Glib.utils;
using UnityEngine;

namespace Brirerix.objects.cmds
{
    public abstract class CmdDeployObjectBase : CmdMoveObjectBase
    {
        [Inject]
        public BrirerixObjectProxy BrirerixObjectProxy;

        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        [Inject]
        public IBrirerixObjectModelFactory BrirerixObjectModelFactory;

        [Inject]
        public IBrirerixObjectViewFactory BrirerixObjectViewFactory;

        [Inject]
        public ObjectViewInfoManager ObjectViewInfoManager;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public IInjector Injector;

        [Inject]
        public GameWorldCmds GameWorldCmds;

        [Inject]
        public DeployUtils DeployUtils;

        [Inject]
        public DeployProxy DeployProxy;

        [Inject]
        public GameModeSignals GameModeSignals;

        /// <summary>
        /// The last placed object; it goes to DeployUtils.FindPreferdPosition so the next copy is
        /// positioned relative to it.
        /// </summary>
        private DeployUtils.PrevObject _prevObject;
        private ObjectInfo _objectInfo;

        private BrirerixObjectModel _objectModel;
        private BrirerixObjectMediatorBase _mediator;
        /// <summary>
        /// IntPoint.Zero stands for no preferred position, and updatePreferedObjectPosition ignores
        /// it.
        /// </summary>
        private IntPoint _preferedPosition = IntPoint.Zero;
        private bool _isStarted;
        private DeployPlainView _deployPlainView;
        private BrirerixObjectMediatorTweenerZ _mediatorTweener;

        protected CmdDeployObjectBase()
        {
        }

        protected ObjectInfo ObjectInfo
        {
            get { return this._objectInfo; }
        }

        public override BrirerixObjectMediatorBase Mediator
        {
            get { return this._mediator; }
        }

        public IntPoint PreferedPosition
        {
            // The setter acts only on a changed value and then re-snaps the object. Before Start,
            // or after deactivation, the update returns early.
            set
            {
                if (_preferedPosition.Equals(value))
                    return;

                _preferedPosition = value;
                updatePreferedObjectPosition();
            }

            get { return _preferedPosition; }
        }

        /// <summary>
        /// Resolves the object info by id and throws for an unknown id; Start also throws if this
        /// was never called.
        /// </summary>
        protected void SetObjectId(int objectId)
        {
            this._objectInfo = BrirerixObjectProxy.GetObjectInfo(objectId);
            
            if (this._objectInfo == null)
                throw new Exception("object info not found. id=" + objectId);
        }

        protected int ObjectId
        {
            get { return this._objectInfo.Id; }
        }

        public override BrirerixObjectModel ObjectModel
        {
            get { return this._objectModel; }
        }

        public override Boolean ObjectIsFlipped
        {
            get { return this._objectModel.IsFlipped; }
            // Only a non-square object changes its footprint when flipped, so only then is the
            // footprint view re-targeted.
            set
            {
                this._objectModel.IsFlipped = value;
                if (this._deployPlainView != null && this._objectModel.Width != this._objectModel.Height)
                    this._deployPlainView.TargetObjectModel = this._objectModel;
            }
        }

        /// <summary>
        /// Moves the model, redraws the footprint and reports the new position through
        /// DeployModeUpdate.
        /// </summary>
        public override void SetObjectPosition(Int32 x, Int32 y)
        {
            this._objectModel.X = x;
            this._objectModel.Y = y;
            if (this._deployPlainView != null)
                this._deployPlainView.Update();
            
            GameModeSignals.DeployModeUpdate.dispatch(_objectModel, _mediator);
        }

        public override int ObjectX
        {
            get { return this._objectModel.X; }
        }

        public override int ObjectY
        {
            get { return this._objectModel.Y; }
        }

        /// <summary>
        /// Deployment works on its own new object, so target switching is off and ChangeTarget does
        /// nothing.
        /// </summary>
        public override bool ChangeTargetIsSupported
        {
            get { return false; }
        }

        public override Func<BrirerixObjectModel, bool> TargetFilter
        {
            get { return null; }
        }

        public override void ChangeTarget(BrirerixObjectMediator newTarget)
        {
        }

        /// <summary>
        /// Virtual so a subclass can supply a different mediator; the default builds one from the
        /// view info for the object's ViewId in the iso scene.
        /// </summary>
        protected virtual BrirerixObjectMediatorBase CreateMediator()
        {
            var viewInfo = ObjectViewInfoManager.get(_objectModel.Info.ViewId);
            var mediator = BrirerixObjectViewFactory.CreateBrirerixObjectMediator(_objectModel, viewInfo,
                this.AppContext.IsoScene);
            return mediator;
        }

        protected void Start()
        {
            if (this._objectInfo == null)
                throw new Exception("object info is not set.");

            // The object first appears at the iso cell under the center of the visible world.
            var worldPoint = GameWorldInteractive.GetWorldCenterPoint();
            var p = GameGrid.MapCoorsToIsoCell(worldPoint);

            StateModel stateModel = new StateModel(-1);
            stateModel.Id = _objectInfo.Id;
            stateModel.SetPosition((int) p.x, (int) p.y);
            _objectModel = BrirerixObjectModelFactory.CreateModel(_objectInfo, stateModel);
            _mediator = this.CreateMediator();
            // A high LayerZ keeps the object drawn above the map while it is moved;
            // CmdDeployObjectFromStorage restores the view's ZLayer once the object is placed.
            this._mediator.IsoObject.LayerZ = 100;
            // The first start shows the UI; a restart, such as the next copy from storage, reuses
            // the existing handler and only refreshes it.
            if (this.UiHandler == null)
                this.ShowUi();
            else
            {
                this.SetupUi(this.UiHandler);
                this.UpdateUi();
            }
            
            this._mediatorTweener = new BrirerixObjectMediatorTweenerZ(this._mediator);
            this._mediatorTweener.MoveUpImmediatly();

            // The footprint view survives restarts: it is created only when missing and is then
            // re-targeted at the new model.
            if (_deployPlainView == null)
            {
                this._deployPlainView = this.Injector.InstantiateUnmapped<DeployPlainView>();
                this._deployPlainView.Setup();
            }
            this._deployPlainView.TargetObjectModel = this._objectModel;

            this._isStarted = true;
            GameModeManager.Set(GameModeId.Move, this);
            UpdatePossibleToDeploy();
            // Writes the field rather than the property so the snap below runs only once.
            // _isStarted is already true, so that snap is not skipped.
            if (DeployProxy.UsePositionFinder)
                _preferedPosition = findPreferedPosition();

            updatePreferedObjectPosition();
            if (DeployProxy.UseFocusInStart)
                GameWorldCmds.FocusOnGameObject(_objectModel, true, false);
            
            GameModeSignals.DeployModeStart.dispatch(_objectModel, _mediator);
        }

        private IntPoint findPreferedPosition()
        {
            return DeployUtils.FindPreferdPosition(_prevObject, _objectModel);
        }

        /// <summary>
        /// Clears the previous highlight, then snaps the model to the nearest deploy point around
        /// the preferred position. The search uses the size for the current flip, the map layer and
        /// the buffer zone. A zero result from GetNearestDeployPoint leaves the object where it is.
        /// </summary>
        private void updatePreferedObjectPosition()
        {
            if (_deployPlainView != null)
                _deployPlainView.PreferedPositionRect = IntRectangle.empty;
            
            if (!_isStarted) return;
            if (_preferedPosition.IsZero) return;
            
            var grid = LocationModule.Current.Grid;
            var nd = grid.GetNearestDeployPoint(
                         new IntRectangle(_preferedPosition, _objectModel.Info.GetSize(_objectModel.IsFlipped)),
                         _objectModel.Info.MapLayer, _objectModel.Info.BufferZoneSize);

            if (nd.IsZero) return;

            _objectModel.X = nd.X;
            _objectModel.Y = nd.Y;
            
            _mediator.CellPosition = _objectModel.Position;

            // The highlight is drawn only when DeployProxy asks for it, and it covers the snapped
            // rectangle, not the requested one.
            if (DeployProxy.DrawPreferedPositionRect)
                _deployPlainView.PreferedPositionRect =
                    new IntRectangle(nd, _objectModel.Info.GetSize(_objectModel.IsFlipped));
            
            _deployPlainView.Update();
            UpdatePossibleToDeploy();
        }

        protected override void OnIsPossibleToDeployChange()
        {
            if (this._deployPlainView != null)
                this._deployPlainView.IsPossibleToDeploy = this.IsPossibleToDeploy;
        }

        /// <summary>
        /// Records the placed object for the next position search and plays the drop tween. Call
        /// this before DestroyObject, which clears the model and the tweener.
        /// </summary>
        protected void PlaceComplete()
        {
            _prevObject = new DeployUtils.PrevObject
            {
                Uid = _objectModel.Uid,
                Flipped = _objectModel.IsFlipped,
                ObjectInfo = _objectInfo,
                Position = new IntPoint(this.ObjectX, this.ObjectY)
            };

            playPlaceObjectAnimation();
        }

        private void playPlaceObjectAnimation()
        {
            if (this._mediatorTweener == null) return;
            
            _mediatorTweener.MoveDown();
        }

        /// <summary>
        /// Also drops the tweener, so a later PlaceComplete skips the drop animation.
        /// </summary>
        protected void DestroyPlainView()
        {
            if (this._deployPlainView != null)
                this._deployPlainView.Destroy();
            
            this._deployPlainView = null;
            this._mediatorTweener = null;
        }

        /// <summary>
        /// destroyMediator false keeps the mediator alive for when it has been handed to the
        /// location. The finish signal is sent only while both the model and the mediator exist.
        /// </summary>
        protected void DestroyObject(bool destroyMediator)
        {
            if (_objectModel != null && _mediator != null)
                GameModeSignals.DeployModeFinish.dispatch(_objectModel, _mediator);
            
            if (destroyMediator && this._mediator != null) this._mediator.Destroy();
            
            this._mediator = null;
            this._objectModel = null;
            _mediatorTweener = null;
        }

        /// <summary>
        /// Writes back position and flip and recomputes Width and Height from the info for the
        /// current flip, so the model's size matches its orientation before confirmation.
        /// </summary>
        protected void UpdateObjectModelPosition()
        {
            this._objectModel.X = this.ObjectX;
            this._objectModel.Y = this.ObjectY;
            this._objectModel.IsFlipped = this.ObjectIsFlipped;
            this._objectModel.Width = this._objectModel.Info.GetWidth(this._objectModel.IsFlipped);
            this._objectModel.Height = this._objectModel.Info.GetHeight(this._objectModel.IsFlipped);
        }

        /// <summary>
        /// Clearing _isStarted stops later PreferedPosition changes from moving the object.
        /// </summary>
        public override void OnModeDeactivate()
        {
            _isStarted = false;
            base.OnModeDeactivate();
        }
    }
}
