/*
 * Runs the move mode, where a touch-driven state machine lets the player drag one object across
 * the iso grid, pan the world, pinch to zoom, or pick another target object. Init must run before
 * OnActivate, because it builds the StateManager. OnActivate takes an IHandler, subscribes Update
 * to the touch helper's update signal and resets the manager. Each frame the current state reads
 * the touches and hands off to the next state by filling that state's public fields and then
 * calling SetState. Object moves come back through OnObjectPositionChange, which snaps a world
 * vector to a grid cell and pushes it to the handler and its mediator.
 */
using System;
using System.Collections.Generic;
using Brirerix.inputs;
using Brirerix.inputs.modes;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using UnityEngine;

namespace Brirerix.gameModes
{
	/// <summary>
	/// The mode is its own interaction listener: Init passes this instance to the StateManager, so
	/// the states read Handler and call OnObjectPositionChange on it.
	/// </summary>
	public class GameModeMove : GameModeAbstract, IGameMode, GameModeMove.IInteractionListener, IInputModeInteractionListener
	{
		/// <summary>
		/// Supplies the object being moved: its cell coordinates, its mediator, a deploy-validity
		/// refresh, and optional switching to another target.
		/// </summary>
		public interface IHandler
		{
			void SetObjectPosition(int x, int y);

			int ObjectX { get; }
			int ObjectY { get; }
			BrirerixObjectMediatorBase Mediator { get; }
			void OnModeDeactivate();
			void UpdatePossibleToDeploy();

			bool ChangeTargetIsSupported { get; }

			Func<BrirerixObjectModel, bool> TargetFilter { get; }

			void ChangeTarget(BrirerixObjectMediator newTarget);
		}

		public interface IInteractionListener : IInputModeInteractionListener
		{
			GameModeMove.IHandler Handler { get; }

			void OnStartDraggingObject();
			void OnObjectPositionChange(Vector3 v);
			void OnStopDraggingObject();
			void ZoomCamera(float distanceBetweenFingersDelta);
			void SaveCameraZoom();
		}

		/// <summary>
		/// Keys under which StateManager registers each state; states look each other up by these
		/// ids.
		/// </summary>
		public static class StateIds
		{
			public const int None = 0;
			public const int DragScene = 1;
			public const int DragObject = 2;
			public const int Zoom = 3;
			public const int TargetSwitch = 4;
		}

		/// <summary>
		/// How long a touch on another eligible object must be held, without drifting past the
		/// stationary limit, before StateTargetSwitch selects that object and starts dragging it.
		/// </summary>
		public const float NewTargetSelectTimeoutInSeconds = 0.3f;

		public GameModeId Id { get; } = GameModeId.Move;

		public GameModeMove()
		{
		}

		public IHandler Handler
		{
			get { return _handler; }
		}

		public void Init()
		{
			_stateManager = new StateManager(CreateInputModeStateManagerContext(), this);
		}

		public void OnActivate(object data = null)
		{
			// Any data that is not an IHandler, null included, throws before a listener is added,
			// so a failed activation leaves no subscription behind.
			if (!(data is IHandler))
			{
				throw new ArgumentException(
					$"GameModeMove.OnActivate expected data as is IHandler. recieved: {data?.GetType().Name ?? "null"}");
			}

			_handler = (IHandler) data;

			AddMouseWheelListener();

			InputManager.TouchHelper.UpdateSignal.add(Update);
			_handler.UpdatePossibleToDeploy();

			_stateManager.Reset();

			Update();
		}

		private void Update()
		{
			_stateManager.Update(InputManager.TouchHelper);
		}

		public void OnDeactivate()
		{
			if (_handler != null)
			{
				_handler.OnModeDeactivate();
			}

			_handler = null;

			RemoveMouseWheelListener();

			// Returning to StateNone means the next activation starts idle and does not resume a
			// drag or zoom from this one.
			_stateManager.SetState(_stateManager.GetState(StateIds.None));

			InputManager.TouchHelper.UpdateSignal.remove(Update);
		}

		public void OnStartDraggingObject()
		{
		}

		public void OnObjectPositionChange(Vector3 v)
		{
			// The int casts truncate toward zero. For example, a vector that maps to iso cell
			// (3.7, 2.2) becomes cell (3, 2).
			var mc = GameGrid.MapCoorsToIsoCell(v);
			var x = (int) mc.x;
			var y = (int) mc.y;

			// While the finger stays inside the same cell, no handler updates run;
			// SetObjectPosition and UpdatePossibleToDeploy run only when the cell changes.
			if (x == _handler.ObjectX && y == _handler.ObjectY)
				return;

			_handler.SetObjectPosition(x, y);
			// Keeps the mediator's cell in step with the handler; StateDragObject reads this
			// CellPosition as its drag origin.
			_handler.Mediator.CellPosition = new Vector2(x, y);
			_handler.UpdatePossibleToDeploy();
		}

		public void OnStopDraggingObject()
		{
		}

		private StateManager _stateManager;
		private IHandler _handler;

		public class StateManager : InputModeStateManager<GameModeMove.IInteractionListener>
		{
			public StateManager(InputModeStateManager.Context context,
				GameModeMove.IInteractionListener interactionListener) : base(context, interactionListener)
			{
				// The same StateNone instance is registered and made current, so the manager
				// starts idle.
				var stateNone = new StateNone();

				AddState(StateIds.None, stateNone);
				AddState(StateIds.DragScene, new StateDragScene());
				AddState(StateIds.DragObject, new StateDragObject());
				AddState(StateIds.Zoom, new StateZoom());
				AddState(StateIds.TargetSwitch, new StateTargetSwitch());
				CurrentState = stateNone;
			}
		}

		public class StateNone : InputModeStateNone<GameModeMove.IInteractionListener>
		{
			public StateNone() : base(false)
			{
			}

			/// <summary>
			/// Picks the next state from the fresh touches in priority order: two or more fingers
			/// zoom; a hit on the current object drags it; a hit on another object accepted by
			/// TargetFilter starts a target switch, if the handler supports switching; anything
			/// else pans the scene.
			/// </summary>
			protected override void OnNewTouchesRecieved(List<TouchInfo> newTouches)
			{
				GameWorldSignals.OnStageTouch.dispatch(null);

				if (newTouches.Count > 1)
				{
					var state = Manager.GetState<StateZoom>(StateIds.Zoom);
					state.WorldStartPosition = GameWorld.GetWorldPosition();
					state.Touches.Clear();
					state.Touches.AddRange(newTouches);
					state.WorldStartPosition = GameWorld.GetWorldPosition();
					Manager.SetState(state);
					return;
				}

				// Only the first new touch is used; indexing [0] needs at least one new touch.
				var touch = newTouches[0];

				var touchRay = TouchRays[touch.FingerId];
				// When the world is not interactive, neither the hit test nor the target search
				// runs, so the touch falls through to a scene drag.
				var hitToGameObject = GameWorld.IsWorldInteractive &&
				                      GameWorld.IsTouchingTarget(touchRay, InteractionListener.Handler.Mediator);

				if (hitToGameObject)
				{
					var state = Manager.GetState<StateDragObject>(StateIds.DragObject);
					state.Touch = touch;
					state.WorldStartPosition = GameWorld.GetWorldPosition();
					Manager.SetState(state);
					return;
				}

				if (InteractionListener.Handler.ChangeTargetIsSupported)
				{
					var newTarget = GameWorld.IsWorldInteractive
						? GameWorld.FindTouchTarget(touchRay, InteractionListener.Handler.TargetFilter)
						: null;

					if (newTarget != null)
					{
						var state = Manager.GetState<StateTargetSwitch>(StateIds.TargetSwitch);

						state.NewTarget = newTarget;
						state.Touch = touch;
						state.WorldStartPosition = GameWorld.GetWorldPosition();
						Manager.SetState(state);
						return;
					}
				}

				{
					var state = Manager.GetState<StateDragScene>(StateIds.DragScene);

					state.Touch = touch;
					state.WorldStartPosition = GameWorld.GetWorldPosition();
					Manager.SetState(state);
				}
			}
		}

		/// <summary>
		/// Holds a touch that landed on another object and pans the world meanwhile. On release it
		/// switches the target and goes idle. If the touch drifts past the stationary limit, it
		/// becomes a plain scene drag and the target is not changed. If the touch is held until the
		/// timeout, it switches the target and starts dragging it.
		/// </summary>
		public class StateTargetSwitch : StateDragSceneAbstract
		{
			public BrirerixObjectMediator NewTarget;
			
			private float _time;

			public StateTargetSwitch()
			{
			}

			public override void OnStart()
			{
				base.OnStart();

				_time = 0;
			}

			public override void OnStop()
			{
				base.OnStop();

				NewTarget = null;
			}

			public override void Update()
			{
				var touchIsStillActive = Touch.Phase != TouchPhase.Ended;

				// A true result means the state was already handed to zoom, or a replacement touch
				// was adopted, so this frame's work stops here.
				if (ProcessNewTouches(touchIsStillActive))
					return;

				// touch end
				if (!touchIsStillActive)
				{
					InteractionListener.Handler.ChangeTarget(NewTarget);
					InteractionListener.Handler.UpdatePossibleToDeploy();
					Manager.SetState(StateIds.None);
					return;
				}

				if (Touch.Phase == TouchPhase.Moved)
				{
					MoveWorldWithTouch(Touch, WorldStartPosition);
					var dragPosition = Touch.PhysicalPosition - Touch.PhysicalStartPosition;
					// Compares squared lengths to avoid a square root. For example, a squared
					// limit of 100 lets the touch drift up to 10 physical units and still count as
					// stationary.
					if (dragPosition.sqrMagnitude > Manager.Context.ZoomSettings.MaxStationaryDragLimitSquared)
					{
						var state = Manager.GetState<StateDragScene>(StateIds.DragScene);
						state.Touch = Touch;
						// The scene drag reuses this state's own start position, so the pan
						// carries on from the same origin without a jump.
						state.WorldStartPosition = WorldStartPosition;
						Manager.SetState(state);
						return;
					}
				}

				// The timer advances only on frames that reach this point, so it counts from
				// OnStart. At 60 fps, about 18 such frames pass before 0.3 s is reached.
				_time += Time.deltaTime;
				
				if(_time < NewTargetSelectTimeoutInSeconds)
					return;

				InteractionListener.Handler.ChangeTarget(NewTarget);
				{
					var state = Manager.GetState<StateDragObject>(StateIds.DragObject);
					state.Touch = Touch;
					// Re-reads the world position, because the panning above may have moved the
					// world.
					state.WorldStartPosition = GameWorld.GetWorldPosition();
					Manager.SetState(state);
				}
			}
		}

		/// <summary>
		/// Shared base for single-finger drags. Its OnStart kills any running move tween so it does
		/// not fight the finger.
		/// </summary>
		public abstract class StateDragSceneAbstract : InputModeState<GameModeMove.IInteractionListener>
		{
			public Vector3 WorldStartPosition;
			public TouchInfo Touch;

			private readonly List<TouchInfo> _newTouches = new List<TouchInfo>(8);

			protected StateDragSceneAbstract()
			{
			}

			public override void OnStart()
			{
				base.OnStart();

				GameWorld.KillGameWorldTween(GameWorldTweenTypes.Move);
			}

			public override void OnStop()
			{
				Touch = null;
				_newTouches.Clear();
			}

			/// <summary>
			/// Scans all 8 touch slots for touches that SetupNewTouch accepts as new. If the
			/// tracked touch ended and exactly one new finger arrived, that finger takes over the
			/// drag with a fresh world origin and the state stays. Otherwise, the new touches, plus
			/// the tracked one if still active, go to StateZoom. For example, an ended touch plus
			/// two new fingers sends only the two new fingers to zoom.
			/// </summary>
			protected bool ProcessNewTouches(bool touchIsStillActive)
			{
				_newTouches.Clear();

				for (var i = 0; i < 8; i++)
				{
					var touch = TouchInfos[i];

					if (SetupNewTouch(touch, true))
						_newTouches.Add(touch);
				}

				// if second finger touch down - switch to zoom mode
				if (_newTouches.Count > 0)
				{
					if (!touchIsStillActive && _newTouches.Count == 1)
					{
						Touch = _newTouches[0];
						WorldStartPosition = GameWorld.GetWorldPosition();
						return true;
					}

					if (touchIsStillActive)
						_newTouches.Add(Touch);

					var state = Manager.GetState<StateZoom>(StateIds.Zoom);
					state.WorldStartPosition = WorldStartPosition;
					state.Touches.Clear();
					state.Touches.AddRange(_newTouches);
					Manager.SetState(state);
					return true;
				}

				return false;
			}
		}

		public class StateDragScene : StateDragSceneAbstract
		{
			/// <summary>
			/// True only while the touch has never drifted past the stationary limit; once false,
			/// it stays false until the next OnStart.
			/// </summary>
			private bool _isStationary;

			public StateDragScene()
			{
			}

			public override void OnStart()
			{
				base.OnStart();

				_isStationary = true;
			}

			public override void Update()
			{
				var touchIsStillActive = Touch.Phase != TouchPhase.Ended;

				if (ProcessNewTouches(touchIsStillActive))
					return;

				// touch end
				if (!touchIsStillActive)
				{
					// A tap without drift moves the object to the tapped point. The ray hit minus
					// the world position gives a world-local vector, which OnObjectPositionChange
					// then snaps to a cell.
					if (_isStationary)
					{
						Vector3 worldIntersectionPoint;
						var ray = GameWorld.CreateRayFromTouchPoint(Touch.Position);
						if (GameWorld.GetWorldIntersectionPoint(ray, out worldIntersectionPoint))
						{
							InteractionListener.OnObjectPositionChange(worldIntersectionPoint -
							                                           GameWorld.GetWorldPosition());
						}
					}

					Manager.SetState(StateIds.None);
					return;
				}

				if (Touch.Phase == TouchPhase.Moved)
				{
					var touchDelta = Touch.PhysicalPosition - Touch.PhysicalStartPosition;
					_isStationary = _isStationary && touchDelta.sqrMagnitude <= Manager.Context.ZoomSettings.MaxStationaryDragLimitSquared;
					// Pans the world even while the touch still counts as stationary.
					MoveWorldWithTouch(Touch, WorldStartPosition);
				}
			}
		}

		/// <summary>
		/// Drags the current object with one finger. It handles new touches the same way as
		/// ProcessNewTouches, but inline, and returns instead of reporting a result.
		/// </summary>
		public class StateDragObject : InputModeState<GameModeMove.IInteractionListener>
		{
			public Vector3 WorldStartPosition;
			public TouchInfo Touch;
			public Vector3 ObjectStartPosition;

			private readonly List<TouchInfo> _newTouches = new List<TouchInfo>(8);

			public StateDragObject()
			{
			}

			public override void OnStart()
			{
				base.OnStart();

				GameWorld.KillGameWorldTween(GameWorldTweenTypes.Move);

				// Takes the start point from the object's current cell in map coordinates, so each
				// move is an offset from the cell where the drag began.
				ObjectStartPosition = GameGrid.IsoCellToMapCoors(InteractionListener.Handler.Mediator.CellPosition);

				InteractionListener.OnStartDraggingObject();
			}

			public override void OnStop()
			{
				Touch = null;
				_newTouches.Clear();

				InteractionListener.OnStopDraggingObject();
			}

			public override void Update()
			{
				var touchIsStillActive = Touch.Phase != TouchPhase.Ended;

				_newTouches.Clear();

				for (var i = 0; i < 8; i++)
				{
					var touch = TouchInfos[i];

					if (SetupNewTouch(touch, true))
						_newTouches.Add(touch);
				}

				// if second finger touch down - switch to zoom mode
				if (_newTouches.Count > 0)
				{
					if (!touchIsStillActive && _newTouches.Count == 1)
					{
						Touch = _newTouches[0];
						WorldStartPosition = GameWorld.GetWorldPosition();
						return;
					}

					if (touchIsStillActive)
						_newTouches.Add(Touch);

					var state = Manager.GetState<StateZoom>(StateIds.Zoom);
					state.WorldStartPosition = WorldStartPosition;
					state.Touches.Clear();
					state.Touches.AddRange(_newTouches);
					Manager.SetState(state);
					return;
				}

				// touch end
				if (!touchIsStillActive)
				{
					Manager.SetState(StateIds.None);
					return;
				}

				// Frames in any phase other than Moved leave the object where it is.
				if (Touch.Phase != TouchPhase.Moved)
					return;

				Vector3 p;
				// The point is applied only when MoveVectorWithTouch reports success; snapping to
				// a cell and skipping unchanged cells happen in OnObjectPositionChange.
				if (MoveVectorWithTouch(Touch, ObjectStartPosition, out p))
				{
					InteractionListener.OnObjectPositionChange(p);
				}
			}
		}

		public class StateZoom : InputModeStateZoom<GameModeMove.IInteractionListener>
		{
			public StateZoom()
			{
			}

			/// <summary>
			/// Pinch deltas are dropped while GameWorld has zoom disabled, but OnTouchEnd still
			/// saves the zoom and returns to StateNone.
			/// </summary>
			protected override void ZoomCamera(float distanceBetweenFingersDelta)
			{
				if (GameWorld.IsZoomEnabled)
				{
					InteractionListener.ZoomCamera(distanceBetweenFingersDelta);
				}
			}

			protected override void OnTouchEnd()
			{
				InteractionListener.SaveCameraZoom();
				Manager.SetState(StateIds.None);
			}
		}
	}
}
