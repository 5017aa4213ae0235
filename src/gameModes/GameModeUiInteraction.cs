/*
 * Runs a drag interaction mode. Activation takes an IHandler, subscribes Update to the touch
 * helper's update signal and runs one tick at once. Each tick moves the handler's draggable
 * element to its pointer's position in the drag-and-drop layer, then returns to the main mode when
 * the handler reports completion or the touch ends or is cancelled. Deactivation notifies the
 * handler, clears it and unsubscribes. StartDragModeHelper fires a start signal once a touch has
 * moved far enough from where it began.
 */
using Brirerix.gui.core;
using Brirerix.inputs;
using UnityEngine;

namespace Brirerix.gameModes
{
    public class GameModeUiInteraction : IGameMode
    {
        [Mivotix.Di.Inject]
        public UILayerManager UiLayerManager;

        [Mivotix.Di.Inject]
        public AppContext AppContext;

        [Mivotix.Di.Inject]
        public Brirerix.inputs.IInputManager  InputManager;

        private IHandler _handler;

        public GameModeId Id { get; } = GameModeId.UiInteraction;

        private RectTransform _layerTransform;

        public GameModeUiInteraction()
        {

        }

        public bool IsLocked { get; set; }

        public IGameModeManager Manager { get; set; }

        public void Init()
        {

        }

        private void SetIconPosition(Vector2 touchPosition)
        {
            // The layer is looked up once and cached; the cast gives null if the layer is not a
            // RectTransform.
            if (_layerTransform == null)
            {
                _layerTransform = UiLayerManager.GetLayerTransform("DragAndDrop") as RectTransform;
            }

            Vector2 localPoint;
            // Converts screen coordinates into the layer's local space through the UI camera; if
            // the conversion fails, the element goes to the layer origin.
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(_layerTransform, touchPosition, AppContext.UiCamera, out localPoint))
            {
                localPoint = Vector2.zero;
            }

            _handler.SetDraggableUiPosition(localPoint);
        }

        private void Exit()
        {
            Manager.Set(GameModeId.Main, null);
        }

        public void OnActivate(object data = null)
        {
            // Only an IHandler is accepted; any other data, including null, throws before anything
            // is subscribed.
            if (!(data is IHandler))
            {
                throw new System.ArgumentException("GameModeUiInteraction.OnActivate expected data as is IHandler. recieved: " + (data?.GetType().Name ?? "null"));
            }

			_handler = (IHandler)data;
            InputManager.TouchHelper.UpdateSignal.add(Update);

            // Refreshing input and ticking immediately places the element without waiting for the
            // next signal.
            InputManager.Update();
            Update();
        }

        private void Update()
        {
            // Covers a signal tick that arrives after OnDeactivate has cleared the handler.
            if (_handler == null)
            {
                return;
            }

            var pointerId = _handler.GetPointerId();
            var touchPoint = InputManager.TouchHelper.GetTouchData(pointerId);
            // With no touch data for this pointer, the tick is skipped and the mode stays active.
            if (touchPoint == null)
            {
                Debug.Log("shit");
                return;
            }

			SetIconPosition(touchPoint.Position);
			
            // The position is applied before the exit check, so the final touch still moves the
            // element.
            if (_handler.ProcessTouch(touchPoint) || 
                touchPoint.Phase == TouchPhase.Ended || touchPoint.Phase == TouchPhase.Canceled)
            {
                Exit();
            }
        }

        public void OnDeactivate()
        {
            if (_handler != null)
            {
                _handler.OnModeDeactivate();
            }
            
            _handler = null;
            InputManager.TouchHelper.UpdateSignal.remove(Update);
        }

		public class StartDragModeHelper
		{
            /// <summary>
            /// Both flags only ever go from false to true, so each helper records one starting
            /// point and dispatches at most once.
            /// </summary>
            private bool _initialTouchPositionSet;
            private bool _isStartDispatched;

			private UnityEngine.Vector2 _touchPosition;
			private org.osflash.signals.Signal _startSignal;

			public StartDragModeHelper(org.osflash.signals.Signal startSignal)
			{
				_startSignal = startSignal;
			}
			public void Update(UnityEngine.Vector2 touchPoint)
			{
				if (!this._initialTouchPositionSet)
				{
					this._initialTouchPositionSet = true;
					this._touchPosition = touchPoint;
				}
                else if (!_isStartDispatched)
				{
					// Example: start (0,0) and later (3,3) gives a distance of about 4.24, which
					// is over 4, so start fires; (2,2) gives about 2.83 and does not.
					if ((touchPoint - this._touchPosition).magnitude > 4f)
					{
						this.OnStart();
					}
				}
			}

			public void OnStart()
			{
                // OnStart can also be called directly; the flag still limits the dispatch to one
                // per helper.
                if (!_isStartDispatched)
                {
                    _isStartDispatched = true;
                    this._startSignal.dispatch();
                }
			}
		}


        /// <summary>
        /// The mode asks the handler which pointer to follow and where to place the element, tells
        /// it when the mode deactivates, and ends the mode when ProcessTouch returns true.
        /// </summary>
        public interface IHandler
        {
            int GetPointerId();
            void SetDraggableUiPosition(Vector2 p);
            void OnModeDeactivate();
            bool ProcessTouch(TouchData touchPoint);
        }
    }
}
