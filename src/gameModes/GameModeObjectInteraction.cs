/*
 * A game mode that follows one pointer while something is dragged over the world. It moves a UI
 * icon with the pointer and passes the objects under it to a handler. OnActivate requires an
 * IHandler as its data, subscribes Update to the touch helper's update signal, puts the nested
 * state machine into Active and runs one update at once. OnDeactivate tells the handler, drops it,
 * returns the machine to None and unsubscribes. Init must run before any activation, because it
 * creates the state manager.
 */
using System;
using Brirerix.inputs;
using Brirerix.inputs.modes;
using Brirerix.objects.brirerixObject.view;
using Brirerix.objects;
using Mivotix.Di;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Brirerix.gameModes
{
	public class GameModeObjectInteraction : GameModeAbstract, IGameMode, GameModeObjectInteraction.IInteractionListener
	{
		public GameModeId Id { get; } = GameModeId.ObjectInteraction;

		[Inject]
		public gui.core.UILayerManager UiLayerManager;

		[Inject]
		public AppContext AppContext;

		private StateManager _stateManager;
		private IHandler _handler;
		private RectTransform _layerTransform;

		public GameModeObjectInteraction()
		{
		}

		public void SetIconPosition(Vector2 touchPosition)
		{
			// The DragAndDrop layer transform is looked up on first use and then cached.
			if (_layerTransform == null)
			{
				_layerTransform = UiLayerManager.GetLayerTransform("DragAndDrop") as RectTransform;
			}

			Vector2 localPosition;
			bool success = RectTransformUtility.ScreenPointToLocalPointInRectangle(_layerTransform, touchPosition, this.AppContext.UiCamera, out localPosition);
			// If the screen point cannot be mapped into the layer rectangle, the icon goes to the
			// layer's local origin.
			if (!success)
			{
				localPosition = Vector2.zero;
			}

			_handler.SetDraggableUiPosition(localPosition);
		}

		public int GetPointerId()
		{
			return _handler.GetPointerId();
		}

		public IHandler GetHandler()
		{
			return _handler;
		}

		public void Exit()
		{
			// Called from StateActive when the tracked touch ends or is cancelled; it hands
			// control back to the main mode.
			Manager.Set(GameModeId.Main);
		}

		public void Init()
		{
			_stateManager = new StateManager(CreateInputModeStateManagerContext(), this);
		}

		public void OnActivate(object data = null)
		{
			// Null data fails this test too, and the message then reports "null" as the received
			// type.
			if (!(data is IHandler))
			{
				throw new ArgumentException("GameModeObjectInteraction.OnActivate expected data as is IHandler. recieved: " + ((data == null ? null : data.GetType().Name) ?? "null"));
			}

			_handler = (IHandler) data;
			InputManager.TouchHelper.UpdateSignal.add(Update);

			// The machine is reset before it enters Active, so each drag starts from fresh state.
			_stateManager.Reset();
			_stateManager.SetState(StateIds.Active);
			
			// Input is refreshed and one update runs now, so the icon and the target are set in
			// the frame of activation rather than at the next update signal.
			InputManager.Update();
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
			// StateNone's Update does nothing, so an update that still arrives before the
			// unsubscribe has no effect.
			_stateManager.SetState(_stateManager.GetState(StateIds.None));

			InputManager.TouchHelper.UpdateSignal.remove(Update);
		}

		/// <summary>
		/// A two-state machine that starts in None until OnActivate switches it to Active.
		/// </summary>
		public class StateManager : InputModeStateManager<IInteractionListener>
		{
			public StateManager(InputModeStateManager.Context context, GameModeObjectInteraction.IInteractionListener interactionListener) : base(context, interactionListener)
			{
				var stateNone = new StateNone();
				AddState(StateIds.None, stateNone);
				AddState(StateIds.Active, new StateActive());

				CurrentState = stateNone;
			}
		}

		/// <summary>
		/// Idle state: its empty Update ignores touches while the mode is inactive.
		/// </summary>
		public class StateNone : InputModeState<IInteractionListener>
		{
			public override void OnStop()
			{
			}

			public override void Update()
			{
			}
		}

		public class StateActive : InputModeState<IInteractionListener>
		{
			private Func<BrirerixObjectModel, bool> _objectFilter;
			/// <summary>
			/// Makes sure the threshold signal is dispatched at most once per activation.
			/// </summary>
			private bool _startSignalDispatched = false;
			private bool _startTouchPositionIsSet = false;
			/// <summary>
			/// The position of the first update, which the drag distance is measured from.
			/// </summary>
			private Vector2 _startTouchPosition;

			public override void OnStart()
			{
				base.OnStart();
				_startSignalDispatched = false;
				_startTouchPositionIsSet = false;
			}

			public override void OnStop()
			{
				_startSignalDispatched = false;
				_startTouchPositionIsSet = false;
				_objectFilter = null;
			}

			public override void Update()
			{
				int id = InteractionListener.GetPointerId();

				var info = TouchInfos[id];
				// If there is no touch info for the handler's pointer, this update is skipped.
				if (info == null)
				{
					UnityEngine.Debug.Log("shit");
					return;
				}

				if (!_startTouchPositionIsSet)
				{
					_startTouchPosition = info.PhysicalPosition;
					_startTouchPositionIsSet = true;
				}

				if (_objectFilter == null)
				{
					// The handler's filter is fetched once and cached until OnStop clears it.
					_objectFilter = InteractionListener.GetHandler().GetObjectFilter();
				}

				if (!_startSignalDispatched)
				{
					// Squared distances are compared, so no square root is needed. With a squared
					// threshold of 100, a move of (6,8) gives 100, which is not greater, so
					// nothing is dispatched; a move of (6,9) gives 117 and dispatches.
					if ((info.PhysicalPosition - _startTouchPosition).sqrMagnitude > Manager.Context.ZoomSettings.EventSystemPixelDragThresholdSquared)
					{
						_startSignalDispatched = true;
						Manager.Context.GameModeSignals.InteractionTouchReachedMinimalOffset.dispatch();
					}
				}

				// The icon and the handler get info.Position, while the drag threshold uses
				// PhysicalPosition.
				InteractionListener.SetIconPosition(info.Position);
				InteractionListener.GetHandler().OnTouchPositionChange(info.Position);
				var ray = GameWorld.CreateRayFromTouchPoint(info.Position);
				var mediator = GameWorld.FindTouchTarget(ray, TouchObjectFilter);
				if (mediator != null)
				{
					InteractionListener.GetHandler().ProcessObject(mediator);
				}

				// The end test comes after processing, so the final position and the object under
				// the touch still reach the handler before Exit.
				if (info.Phase == TouchPhase.Ended || info.Phase == TouchPhase.Canceled)
				{
					InteractionListener.Exit();
					return;
				}
			}

			/// <summary>
			/// An object qualifies only if the handler's filter, when there is one, accepts it and
			/// the world reports it as interactive.
			/// </summary>
			private bool TouchObjectFilter(BrirerixObjectModel objectModel)
			{
				if (_objectFilter != null && !_objectFilter(objectModel))
				{
					return false;
				}

				return GameWorld.IsObjectInteractive(objectModel);
			}
		}

		public static class StateIds
		{
			public const int None = 0;
			public const int Active = 1;
		}

		/// <summary>
		/// Passed as the activation data. It supplies the pointer id and the object filter, places
		/// the dragged visual and reacts to the objects under the pointer.
		/// </summary>
		public interface IHandler
		{
			int GetPointerId();
			void SetDraggableUiPosition(Vector2 p);
			Func<BrirerixObjectModel, bool> GetObjectFilter();
			void OnTouchPositionChange(Vector2 touchPosition);
			void ProcessObject(BrirerixObjectMediator mediator);
			void OnModeDeactivate();
		}

		public interface IInteractionListener : IInputModeInteractionListener
		{
			int GetPointerId();
			IHandler GetHandler();
			void SetIconPosition(Vector2 touchPosition);
			void Exit();
		}
	}
}
