/*
 * Decides whether a press on a list button becomes a click or a drag. On press it checks the
 * handler, then records the finger position, the press time and a box around the finger sized by
 * the ZoomSettings list drag-area half sizes. It then follows that pointer on each TouchHelper
 * update. Release without passing the drag threshold and within the click time calls
 * OnDndBtnClick. Leaving the box through its top or bottom edge calls StartDragMode, and leaving
 * it sideways stops tracking with neither.
 */
using System;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.inputs;
using UnityEngine;
using UnityEngine.EventSystems;
using org.osflash.signals;
using Mivotix.Di;

namespace Brirerix.gui.behaviours{
	public class UIBtnDragAndDropBehaviour : UIBehavior
	{
		public Signal DragNotAvailable = new Signal();

		[Inject]
		public AppContext AppContext;

		[Inject]
		public IInputManager InputManager;
		
		[Inject]
		public UIUtils UIUtils;

		private GameButton _btn;
		private Rect _itemScreenRect;
		private int _pointerId;
		private Vector2 _uiPosition;
		private IHandler _handler;
		private Vector2 _fingerPosition;
		private bool _touchReachedMinimalOffset;
		private float _startTime;

		public void Configurate(IHandler mediator, GameButton btn)
		{
			_handler = mediator;
			_btn = btn;
			base.Configurate(mediator);
		}

		protected override void init()
		{
			base.init();
			_btn.Down.add(OnItemDown);
		}

		private void OnItemDown(PointerEventData pointerEventData)
		{
			if (!_handler.IsDndBtnDraggable())
			{
				DragNotAvailable.dispatch();
				return;
			}

			RectTransform rectTransform = _btn.GetComponent<Transform>() as RectTransform;
			if (rectTransform == null)
				return;

			var dndAreaX = AppContext.ZoomSettings.ListDndAreaX;
			var dndAreaY = AppContext.ZoomSettings.ListDndAreaY;

			_fingerPosition = TouchInfo.ScreenToPhysicalPostion(pointerEventData.position);
			_startTime  = Time.realtimeSinceStartup;
			_touchReachedMinimalOffset = false;
			// E.g. finger (100,200) with areas 40 and 30 gives x 60 to 140 and y 170 to 230.
			_itemScreenRect = new Rect(_fingerPosition.x - dndAreaX, _fingerPosition.y - dndAreaY, dndAreaX * 2f, dndAreaY * 2f);
			_uiPosition = UIUtils.GetDndPosition(rectTransform);

			_pointerId = pointerEventData.pointerId;
			// A pointer id of -1 is looked up as 0 in TouchHelper.
			if (_pointerId == -1)
			{
				_pointerId = 0;
			}

			InputManager.TouchHelper.UpdateSignal.add(OnTouchHelperUpdate);
		}
		
		private void OnTouchHelperUpdate()
		{
			var activeTouch = InputManager.TouchHelper.GetActiveTouch(_pointerId);
			if (activeTouch == null)
			{
				InputManager.TouchHelper.UpdateSignal.remove(OnTouchHelperUpdate);
				// A release after any move past the threshold, or after the click time, ends
				// tracking without a click.
				if (!_touchReachedMinimalOffset && Time.realtimeSinceStartup-_startTime < Settings.UIListDragAndDropBehaviourClickTime)
				{
					_handler.OnDndBtnClick();
				}
				return;
			}

			Vector2 touchWorldPosition = TouchInfo.ScreenToPhysicalPostion(activeTouch.Position);
			if (!_touchReachedMinimalOffset)
			{
				// Compares squared distances against the squared threshold, avoiding a square
				// root.
				if ((touchWorldPosition - _fingerPosition).sqrMagnitude > AppContext.ZoomSettings.EventSystemPixelDragThresholdSquared)
				{
					_touchReachedMinimalOffset = true;
				}
			}
			if (!_itemScreenRect.Contains(touchWorldPosition))
			{
				InputManager.TouchHelper.UpdateSignal.remove(OnTouchHelperUpdate);

				// Continuing the example, a touch at (150,200) leaves sideways and starts no drag,
				// while (100,240) starts one.
				if (touchWorldPosition.y < _itemScreenRect.yMin || touchWorldPosition.y > _itemScreenRect.yMax)
				{
					_handler.StartDragMode(_pointerId, _uiPosition);
				}
			}
		}

		protected override void destroy()
		{
			DragNotAvailable.removeAll();
			InputManager.TouchHelper.UpdateSignal.remove(OnTouchHelperUpdate);
			base.destroy();
		}

		public interface IHandler : IUIMediator, IKeyObject
		{
			bool IsDndBtnDraggable();
			void StartDragMode(int fingerId, Vector2 uiPosition);
			void OnDndBtnClick();
		}
	}

}
