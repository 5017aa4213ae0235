/*
 * Routes touch input for the default game mode through a three-state machine. StateNone waits for
 * touches, StateDrag follows one finger to pan the world and to pick, tap or hold a touch target,
 * and StateZoom handles two or more fingers. The states call back into GameModeMain through
 * IInteractionListener, which turns taps into object or map-area clicks and long holds into object
 * moves. A holding finger drives StartMoveObjectCtrl, which times the hold, shows an arrow UI,
 * hides the object's flag and reports when move mode may start. Init must run before OnActivate,
 * which hooks Update to the touch helper's update signal until OnDeactivate unhooks it and returns
 * the machine to StateNone.
 */
using System;
using System.Collections.Generic;
using Brirerix.gui.controls.mapEditor;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using UnityEngine;

namespace Brirerix.gameModes
{
    using inputs;
    using inputs.modes;
    using locations;
    using locations.cmds;
    using model.provider;
    using objects;
    using view = objects.brirerixObject.view;
    using Mivotix.Di;
    using controller.flags;
    using gui.core;
    using global::Glib.utils;

    public class GameModeMain : GameModeAbstract, IGameMode, GameModeMain.IInteractionListener
    {
        /// <summary>
        /// Keys under which StateManager registers the three states and under which they are
        /// fetched when switching.
        /// </summary>
        public static class StateIds
        {
            public const int StateNone = 0;
            public const int StateDrag = 1;
            public const int StateZoom = 2;
        }

        public GameModeId Id { get; } = GameModeId.Main;

        [Inject] public IInjector Injector;

        [Inject] public MapAreaProvider MapAreaProvider;
        [Inject] public ILocationCmds LocationCmds;

        [Inject] public GameModeProxy GameModeProxy;

        public interface IInteractionListener : IInputModeInteractionListener
        {
            void OnSetTouchTarget(object target);

            void OnRemovedTouchTarget(object target);

            void OnTouchTargetFingerHold(object target);

            void ProcessTouchTargetClick(object touchTarget);

            MapArea GetMapArea(int cellX, int cellY);

            void ZoomCamera(float distanceBetweenFingersDelta);

            void SaveCameraZoom();
        }

        /// <summary>
        /// Lets outside code intercept a newly touched object: returning true skips the move-mode
        /// start in OnSetTouchTarget. OnActivate and OnDeactivate both clear it, so a hook lasts
        /// one activation at most.
        /// </summary>
        public Func<view.BrirerixObjectMediator, bool> TouchTargetHook { get; set; }

        /// <summary>
        /// Maps the isometric cell that StateNone computed from the world hit point to the map area
        /// there, which then serves as the touch target.
        /// </summary>
        public MapArea GetMapArea(int cellX, int cellY)
        {
            return MapAreaProvider.GetAreaAtPoint(cellX, cellY);
        }

        public void ProcessTouchTargetClick(object target)
        {
            // Resetting first closes any open move arrow and restores the object's flag before the
            // click is handled, so a tap never leaves the hold indicator on screen.
            _startMoveObjectCtrl.Reset();

            // A target is either an object mediator or a MapArea; an object click dispatches the
            // signal and then runs the click command, and any other target type is ignored.
            var objectMediator = target as view.BrirerixObjectMediator;
            if (objectMediator != null)
            {
                BrirerixObjectSignals.OnClick.dispatch(objectMediator);
                ObjectCmds.Click(objectMediator);
                return;
            }
            var location = target as MapArea;
            if (location != null)
            {
                LocationCmds.ClickByArea(location);
            }
        }


        /// <summary>
        /// Called from StateDrag.OnStart. Only object mediators start the hold timer; a MapArea
        /// target does nothing here.
        /// </summary>
        public void OnSetTouchTarget(object target)
        {
            var objectMediator = target as view.BrirerixObjectMediator;
            if (objectMediator != null)
            {
                if (null != TouchTargetHook)
                {
                    if (TouchTargetHook(objectMediator))
                        return;
                }

                // The timer starts only while move mode is enabled, so with it off a hold never
                // becomes ready and never moves the object.
                if (GameModeProxy.MoveModeEnabled)
                    _startMoveObjectCtrl.Start(objectMediator);
            }
        }

        public void OnRemovedTouchTarget(object target)
        {
            // Called when a drag ends with a target still held or when the finger drifts past the
            // stationary limit; resetting cancels any pending hold and closes its UI.
            if(null == target) 
                return;
            var objectMediator = target as view.BrirerixObjectMediator;
            if (objectMediator != null)
            {
                _startMoveObjectCtrl.Reset();
            }
        }

        public void OnTouchTargetFingerHold(object target)
        {
            var objectMediator = target as view.BrirerixObjectMediator;
            if (objectMediator != null)
            {
                // Locked or immovable objects never advance the timer, so holding them shows no
                // arrow and never enters move mode.
                if (objectMediator.ObjectModel.IsLocked || !objectMediator.ObjectModel.Info.MoveEnable)
                    return;

                // Called on each update while the finger holds still, so the controller's timer
                // adds up frame time and the move command fires on the first update after it
                // becomes ready.
                _startMoveObjectCtrl.Update();

                if (GameModeProxy.MoveModeEnabled && _startMoveObjectCtrl.IsReadyToSwitchMode)
                {
                    ObjectCmds.MoveObject(objectMediator);
                }
            }
        }

        public class StateNone : InputModeStateNone<IInteractionListener>
        {
            public StateNone() : base(true)
            {
            }

            #region Overrides of InputModeState<IInteractionListener>[]

            /// <summary>
            /// With one finger the target is picked in this order: the UI touch target for UI
            /// touches, else an interactive object hit by the finger's ray, else the map area under
            /// the world hit point if the world is interactive. Any other touch count goes to
            /// StateZoom.
            /// </summary>
            protected override void OnNewTouchesRecieved(List<TouchInfo> touches)
            {
                view.BrirerixObjectMediator mediator = null;
                if (touches.Count == 1)
                {
                    var touch = touches[0];
                    bool isUiTouch = false;
                    if (!touch.IsUiTouch)
                    {
                        mediator = GameWorld.FindTouchTarget(this.TouchRays[touch.FingerId],
                            (objectModel) => GameWorld.IsObjectInteractive(objectModel));
                    }
                    else
                    {
                        mediator = GameWorld.GetUiTouchTarget(touch.FingerId);
                        isUiTouch = true;
                    }

                    object touchTarget = mediator;

                    Vector3 point;
                    if (!touch.IsUiTouch && null == touchTarget && GameWorld.IsWorldInteractive &&
                        GameWorld.GetWorldIntersectionPoint(
                            TouchRays[touch.FingerId],
                            out point
                        ))
                    {
                        // The hit point is made relative to the world's current position before
                        // mapping to a cell, and the int casts drop the fractional part of the
                        // cell coordinates.
                        Vector2 intPoint = GameGrid.MapCoorsToIsoCell(point - GameWorld.GetWorldPosition());
                        touchTarget = InteractionListener.GetMapArea((int) intPoint.x, (int) intPoint.y);
                    }

                    // The drag state instance is reused, so each of its fields is overwritten here
                    // before SetState starts it.
                    var state = this.Manager.GetState<StateDrag>(GameModeMain.StateIds.StateDrag);
                    state.TouchTarget = touchTarget;
                    state.Touch = touch;
                    state.IsUiTouch = isUiTouch;
                    state.WorldStartPosition = GameWorld.GetWorldPosition();
                    this.Manager.SetState(state);
                }
                else
                {
                    var state = this.Manager.GetState<StateZoom>(GameModeMain.StateIds.StateZoom);
                    state.WorldStartPosition = GameWorld.GetWorldPosition();
                    state.Touches.Clear();
                    state.Touches.AddRange(touches);
                    state.WorldStartPosition = GameWorld.GetWorldPosition();
                    this.Manager.SetState(state);
                }

                // mediator stays null for map-area targets, empty touches and multi-touch, so
                // listeners receive null in those cases.
                GameWorldSignals.OnStageTouch.dispatch(mediator);
            }

            #endregion
        }

        /// <summary>
        /// Tracks a single finger. TouchTarget is cleared once the finger drags beyond the
        /// stationary limit or is replaced by another finger, so a target still set at release
        /// means a tap.
        /// </summary>
        public class StateDrag : InputModeState<IInteractionListener>
        {
            public object TouchTarget = null;
            public Vector3 WorldStartPosition = new Vector3();

            public TouchInfo Touch;
            public bool IsUiTouch = false;

            /// <summary>
            /// Ensures StartStageDrag is dispatched at most once per drag.
            /// </summary>
            private bool _startSignalDispatched = false;
            /// <summary>
            /// Refilled each update with the touches among the eight slots that started this frame.
            /// </summary>
            private readonly List<TouchInfo> _newTouches = new List<TouchInfo>(8);

            #region Overrides of InputModeState<IInteractionListener>[]

            public override void OnStart()
            {
                base.OnStart();
                _startSignalDispatched = false;
                // Stopping a running move tween lets the finger grab the world where it is now.
                if (GameWorld.IsDragEnabled)
                    GameWorld.KillGameWorldTween(inputs.GameWorldTweenTypes.Move);
                if (TouchTarget != null)
                    InteractionListener.OnSetTouchTarget(TouchTarget);
            }

            public override void OnStop()
            {
                // Clears the state for reuse and reports the target removed only if one was still
                // held at stop.
                var objectMediator = TouchTarget;
                TouchTarget = null;
                Touch = null;
                _newTouches.Clear();

                if (objectMediator != null)
                    InteractionListener.OnRemovedTouchTarget(objectMediator);
            }

            public override void Update()
            {
                // Read before scanning, so this update's decisions use the drag finger's phase for
                // this frame.
                bool isTouchActive = Touch.Phase != TouchPhase.Ended;
                _newTouches.Clear();
                for (int i = 0; i < 8; i++)
                {
                    var touch = this.TouchInfos[i];

                    // SetupNewTouch's result marks a slot whose touch just began.
                    bool isActual = SetupNewTouch(touch, true);

                    if (isActual)
                        _newTouches.Add(touch);
                }

                if (_newTouches.Count != 0)
                {
                    
                    // Example: the drag finger lifts and one other finger lands in the same frame;
                    // dragging continues with the new finger but with no target, so no click
                    // follows.
                    if (!isTouchActive && _newTouches.Count == 1)
                    {
                        //continue dragging with new touch
                        TouchTarget = null;
                        Touch = _newTouches[0];
                        WorldStartPosition = GameWorld.GetWorldPosition();
                    }
                    else
                    {
                        //start zooming
                        if (isTouchActive)
                            _newTouches.Add(Touch);
                        // Otherwise two or more fingers are down, counting the drag finger if
                        // still active, so the zoom gets all of them and keeps the drag's start
                        // position.
                        var state = Manager.GetState<StateZoom>(GameModeMain.StateIds.StateZoom);
                        state.WorldStartPosition = WorldStartPosition;
                        state.Touches.Clear();
                        state.Touches.AddRange(_newTouches);
                        this.Manager.SetState(state);
                    }
                }
                else //no new touches found
                {
                    if (!isTouchActive) //one touch used for drag has ended
                    {
                        // Clearing TouchTarget before the state change means OnStop, if it runs
                        // then, has no target to report as removed, and the object receives a
                        // click instead.
                        var objectMediator = TouchTarget;
                        TouchTarget = null;
                        Manager.SetState((int)GameModeMain.StateIds.StateNone);
                        if (objectMediator != null)
                        {
                            InteractionListener.ProcessTouchTargetClick(objectMediator);
                        }
                        else if(GameWorld.IsDragEnabled)
                        {
                            // A release with no target flings the world using the velocity tracked
                            // during the drag.
                            GameWorldCmds.StartWorldInertialMove(VelocityTracker.Velocity);
                        }
                        return;
                    }

                    //touch continues, try hold drag

                    bool checkFingerHold = Touch.Phase == TouchPhase.Stationary;

                    if(Touch.Phase == TouchPhase.Moved)
                    {
                        // Only when the world actually moved is the finger's physical travel
                        // checked against the squared stationary limit; beyond it the target is
                        // dropped and the drag counts as a stage drag, within it the hold check
                        // still runs.
                        if(MoveWorldWithTouch(Touch, WorldStartPosition))
                        {
                            //cancel fingerHold check if world physically moved
                            if(null != TouchTarget &&
                                (Touch.PhysicalPosition - Touch.PhysicalStartPosition).sqrMagnitude >
                                    Manager.Context.ZoomSettings.MaxStationaryDragLimitSquared)
                            {
                                var objectMediator = TouchTarget;
                                TouchTarget = null;
                                InteractionListener.OnRemovedTouchTarget(objectMediator);
                                if(!_startSignalDispatched)
                                {
                                    _startSignalDispatched = true;
                                    GameWorldSignals.StartStageDrag.dispatch();
                                }
                            }
                            else
                            {
                                checkFingerHold = true;
                            }
                        }
                    }
                    else
                    {
                        // In phases other than Moved the tracker is fed the world position with
                        // real time.
                        VelocityTracker.Update(GameWorld.GetWorldPosition(), Time.realtimeSinceStartup);
                    }

                    // Touches that began on UI never trigger hold-to-move.
                    if(checkFingerHold && null != TouchTarget && !IsUiTouch)
                    {
                        InteractionListener.OnTouchTargetFingerHold(TouchTarget);
                    }
                }
            }

            #endregion
        }

        public class StateZoom : InputModeStateZoom<IInteractionListener>
        {
            #region Overrides of InputModeStateZoom<IInteractionListener>[]

            /// <summary>
            /// Pinch changes reach the listener only while zooming is enabled and are dropped
            /// otherwise.
            /// </summary>
            protected override void ZoomCamera(float distanceBetweenFingersDelta)
            {
                if(GameWorld.IsZoomEnabled)
                {
                    InteractionListener.ZoomCamera(distanceBetweenFingersDelta);
                }
            }


            protected override void OnTouchEnd()
            {
                // When the zoom touches end the zoom level is saved and the machine goes straight
                // back to StateNone, never into drag.
                InteractionListener.SaveCameraZoom();
                Manager.SetState((int)GameModeMain.StateIds.StateNone);
            }

            #endregion
        }

        /// <summary>
        /// Created anew on each Init and driven by Update only while _isActive is set.
        /// </summary>
        private StateManager _stateManager;
        private bool _isActive = false;

        /// <summary>
        /// Registers one instance of each state under its StateIds key; those instances are reused
        /// for every transition.
        /// </summary>
        public class StateManager : InputModeStateManager<IInteractionListener>
        {
            public StateManager(InputModeStateManager.Context context, IInteractionListener interactionListener) : base(context, interactionListener)
            {
                var stateNone = new GameModeMain.StateNone();
                AddState((int) GameModeMain.StateIds.StateNone, stateNone);
                AddState((int) GameModeMain.StateIds.StateDrag, new GameModeMain.StateDrag());
                AddState((int) GameModeMain.StateIds.StateZoom, new GameModeMain.StateZoom());

                // Assigned directly rather than through SetState, so the machine simply starts in
                // StateNone.
                this.CurrentState = stateNone;
            }
        }

        /// <summary>
        /// Times a finger hold on an object: past 0.2 seconds it opens the arrow UI with itself as
        /// handler and hides the object's flag, and past 0.46 seconds, or earlier when the arrow
        /// animation reports completion, it is ready for move mode. At about 60 frames per second
        /// that is roughly 13 and 28 frames of hold.
        /// </summary>
        private class StartMoveObjectCtrl : UiStartMoveObjectArrow.IHandler
        {
            private const float SwitchToMoveModeTimeoutInSeconds = 0.46f;

            private float _targetMediatorHitTime;
            private bool _isReady;
            private bool _uiIsOn;
            [Inject]
            public IUIRootManager UIRootManager;
            [Inject]
            public UIDataUtils UIDataUtils;
            [Inject]
            public FlagsProxy FlagsProxy;
            [Inject]
            public FlagsSignals FlagsSignals;

            private view.BrirerixObjectMediator _target;
            private BrirerixObjectModel _targetObject;

            public void Init()
            {
                
            }

            public view.BrirerixObjectMediatorBase TargetMediator {  get { return _target; } }

            /// <summary>
            /// Restarts timing for a new target; it does not close an arrow opened earlier, which
            /// only Reset does.
            /// </summary>
            public void Start(view.BrirerixObjectMediator target)
            {
                _targetMediatorHitTime = 0f;
                _isReady = false;
                _target = target;
                _targetObject = _target == null ? null : _target.ObjectModel;
                _uiIsOn = false;
            }

            public void Reset()
            {
                // The flag is restored and the arrow closed only if Update had opened the UI; all
                // timing and target state is cleared either way.
                if (_uiIsOn)
                {
                    if (_targetObject != null)
                    {
                        FlagsProxy.ShowObjectFlag(_targetObject);
                        FlagsSignals.ChangeVisibleForObject.dispatch(_targetObject);
                    }
                    UIRootManager.Close("StartMoveObjectArrow");
                }
                _targetMediatorHitTime = 0f;
                _isReady = false;
                _target = null;
                _uiIsOn = false;
                _targetObject = null;
            }

            public void Update()
            {
                // With no target, or once ready, there is nothing left to time.
                if(_target == null)
                    return;

                if(_isReady) 
                    return;

                _targetMediatorHitTime += Time.deltaTime;
                if(!_uiIsOn && _targetMediatorHitTime > 0.2f)
                {
                    _uiIsOn = true;
                    var data = UIDataUtils.StartMoveObjectArrow();
                    data.Data = this;
                    UIRootManager.Open(data);

                    if (_targetObject != null)
                    {
                        FlagsProxy.HideObjectFlag(_targetObject);
                        FlagsSignals.ChangeVisibleForObject.dispatch(_targetObject);
                    }
                }

                if(_targetMediatorHitTime > SwitchToMoveModeTimeoutInSeconds)
                {
                    _isReady = true;
                }
            }

            /// <summary>
            /// Lets the arrow UI mark readiness before the timeout elapses.
            /// </summary>
            public void OnStartMoveObjectArrowAnimationComplete()
            {
                _isReady = true;
            }

            public bool IsReadyToSwitchMode {  get { return _isReady; } }
        }

        /// <summary>
        /// Created once through the injector in Init so its injected fields are filled, then shared
        /// by all listener callbacks.
        /// </summary>
        private StartMoveObjectCtrl _startMoveObjectCtrl = null;

        #region IGameMode implementation

        public void Init()
        {
            if(null == _startMoveObjectCtrl)
            {
                _startMoveObjectCtrl = Injector.InstantiateUnmapped<StartMoveObjectCtrl>();
                _startMoveObjectCtrl.Init();
            }

            // A new StateManager is built on each call, with this mode as its interaction
            // listener.
            _stateManager = new StateManager(CreateInputModeStateManagerContext(), this);
        }

        public void OnActivate(object data = null)
        {
            _isActive = true;
            TouchTargetHook = null;

            AddMouseWheelListener();
            
            InputManager.TouchHelper.UpdateSignal.add(this.Update);

            // Runs one update right away so touches already down are handled at activation rather
            // than on the next signal.
            Update();
        }

        private void Update()
        {
            // Ignores any update delivered while the mode is inactive.
            if (!_isActive)
                return;
            _stateManager.Update(this.InputManager.TouchHelper);
        }

        public void OnDeactivate()
        {
            TouchTargetHook = null;
            // Closes any arrow UI before going inactive; forcing StateNone gives the drag or zoom
            // state its stop handling so no target stays set.
            _startMoveObjectCtrl.Reset();
            _isActive = false;


            RemoveMouseWheelListener();

            _stateManager.SetState(_stateManager.GetState((int)GameModeMain.StateIds.StateNone));

            InputManager.TouchHelper.UpdateSignal.remove(this.Update);
        }

        #endregion
    }
}
