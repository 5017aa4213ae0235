/*
 * Runs an interactive move session for placed objects: the player picks up an object, drags or
 * flips it, may switch to other objects, and then confirms, stores or cancels. Each object touched
 * gets an EditAction that keeps two states: its state before the session and its last accepted
 * state. Accepted changes collect in _actions until ConfirmActions sends one move and/or flip
 * request per changed object through the net bridge. The object being edited is taken off the
 * location grid, and it goes back on whenever it is accepted, restored or cancelled. Init must be
 * called before execute, and OnModeDeactivate rolls every pending change back to its start state.
 */
using UnityEngine;
using System.Collections.Generic;
using Brirerix.gui.controls.mapEditor;
using System;
using Glib.utils.commands;
using Brirerix.animations.view;
using Brirerix.modules.resource;
using Brirerix.locations.cmds;
using Brirerix.items;
using Brirerix.controller.drop;
using Brirerix.utils.shapeGfx;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;
using Brirerix.net.bridge;
using Brirerix.gameModes;

namespace Brirerix.objects.cmds  
{
    public class CmdMoveObject : CmdMoveObjectBase
    {
        #region Injects/

        [Inject]
        public INetBridge_GameObjectUtils NetBridge_GameObjectUtils;

        [Inject]
        public ILocationCmds LocationCmds;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public IInjector Injector;

        [Inject]
        public IDropCmds DropCmds;

        #endregion


        private bool _isPossibleToDeploy = false;
        private BrirerixObjectMediator _initialMediator;

        /// <summary>
        /// Snapshot of one object's edit. StartX, StartY and StartFlip hold the values from when
        /// the object was first picked up in this session. X, Y and Flip hold the last state
        /// accepted by PushAction, which RestoreIntermediateState returns to.
        /// </summary>
        class EditAction
        {
            public int ObjectUid;
            public BrirerixObjectMediator Mediator;
            public BrirerixObjectModel ObjectModel;

            public bool StartFlip;
            public int StartX;
            public int StartY;

            public int X;
            public int Y;
            public bool Flip;

            /// <summary>
            /// Both snapshots start equal to the model's current position and flip.
            /// </summary>
            public EditAction(BrirerixObjectMediator mediator)
            {
                Mediator = mediator;
                var objectModel = mediator.ObjectModel;
                ObjectModel = objectModel;
                ObjectUid = objectModel.Uid;

                StartFlip = Flip = objectModel.IsFlipped;
                StartX = X = objectModel.X;
                StartY = Y = objectModel.Y;
            }

            public void SaveIntermediateState()
            {
                X = ObjectModel.X;
                Y = ObjectModel.Y;
                Flip = ObjectModel.IsFlipped;
            }

            /// <summary>
            /// Compares the live model with the start snapshot, not with the intermediate one. An
            /// object moved away and later moved back to its start therefore reports no changes.
            /// </summary>
            public bool HasChanges
            {
                get { return StartFlip != ObjectModel.IsFlipped || StartX != ObjectModel.X || StartY != ObjectModel.Y; }
            }

            public bool HasPositionChange
            {
                get { return StartX != ObjectModel.X || StartY != ObjectModel.Y; }
            }

            public bool HasFlipChange
            {
                get { return StartFlip != ObjectModel.IsFlipped; }
            }
        }

        /// <summary>
        /// Accepted actions waiting for confirmation. An action is added only at its first
        /// PushAction that has changes. When the object is selected again, GetAction finds the same
        /// instance by uid, so the original start snapshot is kept.
        /// </summary>
        private List<EditAction> _actions = new List<EditAction>(32);
        /// <summary>
        /// Action for the object under edit. It is null after confirm or store, which makes
        /// OnModeDeactivate skip cancelling it.
        /// </summary>
        private EditAction _currentAction;
        private DeployPlainView _deployPlainView;
        private BrirerixObjectMediatorTweenerZ _mediatorTweener;

        public CmdMoveObject()
        {

        }

        public override BrirerixObjectMediatorBase Mediator
        {
            get { return _currentAction.Mediator;}
        }

        public ICommand Init(BrirerixObjectMediator mediator)
        {
            _initialMediator = mediator;
            return this;
        }

        public override BrirerixObjectModel ObjectModel
        {
            get { return _currentAction.ObjectModel; }
        }

        public override bool ChangeTargetIsSupported
        {
            get { return true; }
        }

        public override Func<BrirerixObjectModel, bool> TargetFilter
        {
            get { return TargetFilterFunc; }
        }

        public override bool ObjectIsFlipped
        {
            get { return _currentAction.ObjectModel.IsFlipped; }
            // Width and Height are recomputed from the info because GetWidth and GetHeight depend
            // on the flip. The deploy plain view is re-targeted only when the new width and height
            // differ.
            set
            {
                var model = _currentAction.ObjectModel;
                var info = model.Info;
                model.IsFlipped = value;
                model.Width = info.GetWidth(model.IsFlipped);
                model.Height = info.GetHeight(model.IsFlipped);

                if (_deployPlainView != null && model.Width != model.Height)
                {
                    _deployPlainView.TargetObjectModel = model;
                }
            }
        }

        public override int ObjectX
        {
            get { return _currentAction.ObjectModel.X; }
        }

        public override int ObjectY
        {
            get { return _currentAction.ObjectModel.Y; }
        }

        /// <summary>
        /// Moves only the model; the mediator's cell position is synced later by OnCancelAction or
        /// ConfirmActions. execute must have created _deployPlainView before this is called.
        /// </summary>
        public override void SetObjectPosition(int x, int y)
        {
            _currentAction.ObjectModel.X = x;
            _currentAction.ObjectModel.Y = y;
            _deployPlainView.Update();

            GameModeSignals.MoveObject.dispatch(_currentAction.ObjectModel);
        }

        /// <summary>
        /// An object can become the new target only when it is unlocked and its info allows moving.
        /// </summary>
        static bool TargetFilterFunc(BrirerixObjectModel objectModel)
        {
            return !objectModel.IsLocked && objectModel.Info.MoveEnable;
        }

        /// <summary>
        /// Linear search by uid. A null result means the object has not been accepted with changes
        /// in this session.
        /// </summary>
        EditAction GetAction(int objectUid)
        {
            foreach (var action in _actions)
            {
                if (action.ObjectUid == objectUid)
                {
                    return action;
                }
            }

            return null;
        }

        /// <summary>
        /// The object goes back onto the grid, and its current state becomes the intermediate
        /// state. It is recorded only when it differs from its start, and the Contains check keeps
        /// a revisited object from being listed twice.
        /// </summary>
        void PushAction(EditAction action)
        {
            LocationModule.Current.Grid.AddObject(action.ObjectModel);

            action.SaveIntermediateState();

            if (action.HasChanges)
            {
                if (!_actions.Contains(action))
                {
                    _actions.Add(action);
                }
            }
        }
        
        /// <summary>
        /// Used when switching away from a spot that can't be deployed. For example, an object
        /// picked at (5,5), accepted at (8,5) and then dragged to a blocked (9,9) returns to (8,5),
        /// not to (5,5).
        /// </summary>
        void RestoreIntermediateState(EditAction action)
        {
            var objectModel = action.ObjectModel;
            objectModel.X = action.X;
            objectModel.Y = action.Y;
            objectModel.IsFlipped = action.Flip;
            OnCancelAction(action);
        }

        /// <summary>
        /// Returns the object to its state from before the session, which discards accepted changes
        /// too.
        /// </summary>
        void CancelAction(EditAction action)
        {
            var objectModel = action.ObjectModel;
            objectModel.X = action.StartX;
            objectModel.Y = action.StartY;
            objectModel.IsFlipped = action.StartFlip;
            OnCancelAction(action);
        }

        /// <summary>
        /// Shared tail of both restores. Size is recomputed for the restored flip, the mediator is
        /// synced to the model, the outline and layer are reset, the object is re-added to the grid
        /// and MoveObject listeners are notified.
        /// </summary>
        void OnCancelAction(EditAction action)
        {
            var model = action.ObjectModel;
            var mediator = action.Mediator;
            model.Width = model.Info.GetWidth(model.IsFlipped);
            model.Height = model.Info.GetHeight(model.IsFlipped);
            mediator.CellPosition = model.Position;
            mediator.IsFlipped = model.IsFlipped;
            mediator.OutlineEffect = null;
            mediator.IsoObject.LayerZ = mediator.ViewInfo.ZLayer;
            LocationModule.Current.Grid.AddObject(model);

            GameModeSignals.MoveObject.dispatch(model);
        }

        /// <summary>
        /// The old target is settled before the new one is taken up: it is accepted if its spot is
        /// deployable and otherwise reverted to its intermediate state.
        /// </summary>
        public override void ChangeTarget(BrirerixObjectMediator newTarget)
        {
            var oldTarget = _currentAction.Mediator;
            oldTarget.OutlineEffect = null;
            oldTarget.IsoObject.LayerZ = oldTarget.ViewInfo.ZLayer;

            if (!IsPossibleToDeploy)
            {
                Debug.Log("todo : show fly message 'impossible to deploy here'");
                RestoreIntermediateState(_currentAction);
            }
            else
            {
                PushAction(_currentAction);
            }

            if (_mediatorTweener != null)
            {
                // The old target's mediator is lowered before the tweener is replaced for the new
                // target.
                _mediatorTweener.MoveDown();
            }

            _mediatorTweener = null;

            var model = newTarget.ObjectModel;
            // Reusing an existing action keeps the first start snapshot, so a later cancel still
            // returns the object to where it was before the session.
            _currentAction = GetAction(model.Uid);

            if (_currentAction == null)
            {
                _currentAction = new EditAction(newTarget);
            }

            _currentAction.Mediator.OutlineEffect = OutlineEffect.Default;
            _mediatorTweener = new BrirerixObjectMediatorTweenerZ(_currentAction.Mediator);
            _mediatorTweener.MoveUp();
            
            // The new target is taken off the grid while it is edited. PushAction or
            // OnCancelAction puts it back.
            LocationModule.Current.Grid.RemoveObject(model);
            // Refreshes the flip and store button flags for the new target.
            SetupUi(UiHandler);
            _deployPlainView.TargetObjectModel = model;
        }

        /// <summary>
        /// Starts the session for the mediator given to Init. The object is taken off the grid, the
        /// window is shown, the object is highlighted and lifted, and the plain view is pointed at
        /// the model.
        /// </summary>
        public override void execute()
        {
            _currentAction = new EditAction(_initialMediator);

            LocationModule.Current.Grid.RemoveObject(_currentAction.ObjectModel);
            ShowUi();

            _currentAction.Mediator.OutlineEffect = OutlineEffect.Default;
            // Raised to a fixed layer while it is edited; OnCancelAction and OnConfirmClick set it
            // back to ViewInfo.ZLayer.
            _currentAction.Mediator.IsoObject.LayerZ = 100;
            

            _mediatorTweener = new BrirerixObjectMediatorTweenerZ(_currentAction.Mediator);
            _mediatorTweener.MoveUp();
            
            _deployPlainView = Injector.InstantiateUnmapped<DeployPlainView>();
            _deployPlainView.Setup();
            _deployPlainView.TargetObjectModel = _currentAction.ObjectModel;

            // Hands the session to the Move game mode with this command as its handler.
            GameModeManager.Set(GameModeId.Move, this);
        }

        protected override void OnIsPossibleToDeployChange()
        {
            if (_deployPlainView != null)
            {
                _deployPlainView.IsPossibleToDeploy = this.IsPossibleToDeploy;
            }
        }

        /// <summary>
        /// Called from ShowUi and again from ChangeTarget, so the buttons always match the object
        /// under edit.
        /// </summary>
        protected override void SetupUi(UiMoveObjectWindow.Handler handler)
        {
            handler.FlipEnabled = _currentAction.ObjectModel.Info.FlipEnable;
            handler.StoreEnabled = _currentAction.ObjectModel.Info.StoreEnable;
        }

        /// <summary>
        /// Stores the current object: a store request goes to the bridge, the object is removed
        /// from the location and the item is processed as a resource with a drop shown. The other
        /// pending edits are then confirmed.
        /// </summary>
        protected override void OnStoreClick()
        {
            var info = _currentAction.ObjectModel.Info;

            if (!info.StoreEnable)
            {
                return;
            }

            NetBridge_GameObjectUtils.ObjectsToStore(info.Id, new List<int>{_currentAction.ObjectModel.Uid});
            LocationCmds.RemoveObject(_currentAction.ObjectModel);

            var itemPoint = new ItemPoint(1, info.Id, 1);
            ResourceCmds.Process(itemPoint, false, true);
            DropCmds.Fake(itemPoint, true);

            // Dropping the stored object's action keeps ConfirmActions from sending a move for an
            // object that was already removed. Nulling _currentAction keeps it from being
            // cancelled.
            _actions.Remove(_currentAction);
            _currentAction = null;
            ConfirmActions();

            GameModeManager.Set(GameModeId.Main, null);
        }

        /// <summary>
        /// Applies every recorded action that still differs from its start. Each one has its size
        /// recomputed, its mediator synced and the object re-added to the grid, and then a move
        /// and/or flip request is sent.
        /// </summary>
        void ConfirmActions()
        {
            for (var i = 0; i < _actions.Count; i++)
            {
                var action = _actions[i];

                // An action can be listed but unchanged when its object was later moved back to
                // its start.
                if (!action.HasChanges)
                {
                    continue;
                }
                
                var objectModel = action.ObjectModel; 
                objectModel.Width = objectModel.Info.GetWidth(objectModel.IsFlipped);
                objectModel.Height = objectModel.Info.GetHeight(objectModel.IsFlipped);
                action.Mediator.CellPosition = objectModel.Position;
                action.Mediator.IsFlipped = objectModel.IsFlipped;
                LocationModule.Current.Grid.AddObject(objectModel);
                
                if (action.HasPositionChange)
                {
                    NetBridge_GameObjectUtils.Move(objectModel.Uid, objectModel.PositionCellIndex, false, objectModel.Id);
                }

                // The flip request carries only the uid, so it is sent only when the final flip
                // differs from the start. For example, flipping twice gives HasFlipChange false,
                // and no request is sent.
                if (action.HasFlipChange)
                {
                    NetBridge_GameObjectUtils.Flip(objectModel.Uid);
                }

                GameModeSignals.MoveObjectConfirm.dispatch(objectModel);
            }

            // After the list is cleared, OnModeDeactivate has nothing left to cancel.
            _actions.Clear();
        }

        /// <summary>
        /// Does nothing while the spot can't be deployed. Otherwise the current object is
        /// un-highlighted, accepted and confirmed together with every earlier accepted object, and
        /// the game mode returns to Main.
        /// </summary>
        protected override void OnConfirmClick()
        {
            if (!IsPossibleToDeploy)
            {
                return;
            }

            _currentAction.Mediator.OutlineEffect = null;
            _currentAction.Mediator.IsoObject.LayerZ = _currentAction.Mediator.ViewInfo.ZLayer;
            PushAction(_currentAction);
            _currentAction = null;
            ConfirmActions();
            GameModeManager.Set(GameModeId.Main, null);
        }

        /// <summary>
        /// After the window is closed, the plain view and tweener are disposed. Then the object
        /// under edit and every recorded object are returned to their pre-session states.
        /// </summary>
        public override void OnModeDeactivate()
        {
            base.OnModeDeactivate();

            if (_deployPlainView != null)
            {
                _deployPlainView.Destroy();
            }

            _deployPlainView = null;

            if (_mediatorTweener != null)
            {
                _mediatorTweener.MoveDown();
            }

            _mediatorTweener = null;

            // The current object may also be in _actions. In that case the loop below resets it to
            // the same start values again.
            if (_currentAction != null)
            {
                CancelAction(_currentAction);
                _currentAction = null;
            }

            // Walks the list from last to first, cancelling each recorded action.
            for (var i = _actions.Count - 1; i >= 0; i--)
            {
                CancelAction(_actions[i]);
            }

            _actions.Clear();
        }
    }
}
