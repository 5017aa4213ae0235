/*
 * Turns presses on list items into a click, a drag start or nothing. A press on an item first asks
 * the handler whether that item may be dragged. If it may, the press records the start position
 * and time and a rectangle around the finger sized by the zoom settings, then subscribes to the
 * touch helper's per-update signal. Each update either stops tracking when the touch has ended,
 * reporting a click for a short press that stayed put, or stops tracking once the finger leaves
 * the rectangle and asks the handler to start drag mode. Configurate must run before init, because
 * init subscribes to the list stored there.
 */
using System;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.inputs;
using org.osflash.signals;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.behaviours
{
    public class UIListDragAndDropBehaviour : UIBehavior
    {
        /// <summary>
        /// Implemented by the mediator that owns the list: it says which items may be dragged and
        /// receives the resulting click or drag start.
        /// </summary>
        public interface IHandler : IUIMediator, IKeyObject
        {
            bool IsItemDraggable(int itemIndex);

            void StartDragModeFromList(int itemIndex, int fingerId, Vector2 uiPosition);

            void OnItemClick(int itemIndex);
        }

        #region dependencies

        [Inject]
        public AppContext AppContext;

        [Inject]
        public IInputManager InputManager;

        [Inject]
        public UIUtils UIUtils;

        #endregion

        /// <summary>
        /// Dispatched with the item index when a pressed item is not draggable; that press is then
        /// not tracked at all.
        /// </summary>
        public Signal<int> DragNotAvailable = new Signal<int>();

        private IListViewComp _list;
        /// <summary>
        /// Rectangle in physical units centred on the press point; the finger leaving it ends
        /// tracking.
        /// </summary>
        private Rect _itemScreenRect;
        private int _itemIndex;
        private int _pointerId;
        private Vector2 _uiPosition;
        private IHandler _handler;
        private Vector2 _fingerPosition;
        /// <summary>
        /// Becomes true once the finger has moved past the drag threshold, and from then on a
        /// release no longer counts as a click.
        /// </summary>
        private bool _touchReachedMinimalOffset;
        private float _startTime;

        public UIListDragAndDropBehaviour()
        {
        }

        /// <summary>
        /// Call before init, since init reads _list.Selection; the handler and the list are kept
        /// for the behaviour's lifetime.
        /// </summary>
        public void Configurate(IHandler mediator, IListViewComp list)
        {
            _handler = mediator;
            _list = list;

            base.Configurate(mediator);
        }

        protected override void init()
        {
            base.init();

            _list.Selection.OnItemDownSignal.add(OnItemDown);
        }

        private void OnItemDown(int index, Transform transform, PointerEventData pointerEventData)
        {
            // Non-draggable items dispatch DragNotAvailable and never subscribe to touch updates.
            if (!_handler.IsItemDraggable(index))
            {
                DragNotAvailable.dispatch(index);
                return;
            }
            RectTransform rectTransform = transform as RectTransform;
            if (rectTransform == null)
            {
                return;
            }
            _itemIndex = index;

            // These are half extents. For example, a finger at (100, 200) with halves 30 and 40
            // gives a rectangle spanning x 70..130 and y 160..240.
            float halfWidht = AppContext.ZoomSettings.ListDndAreaX;
            float halfHeight = AppContext.ZoomSettings.ListDndAreaY;

            _fingerPosition = TouchInfo.ScreenToPhysicalPostion(pointerEventData.position);
            _startTime = Time.realtimeSinceStartup;

            _touchReachedMinimalOffset = false;
            _itemScreenRect = new Rect(
                _fingerPosition.x - halfWidht,
                _fingerPosition.y - halfHeight,
                halfWidht * 2f,
                halfHeight * 2f);

            _uiPosition = UIUtils.GetDndPosition(rectTransform);
            _pointerId = pointerEventData.pointerId;
            // Unity's EventSystem reports the left mouse button as pointer -1; it is remapped to 0
            // so that id is what gets looked up in the touch helper.
            if (_pointerId == -1)
            {
                _pointerId = 0;
            }

            // The subscription stays until the touch ends, the finger leaves the rectangle, or the
            // behaviour is destroyed.
            InputManager.TouchHelper.UpdateSignal.add(OnTouchHelperUpdate);
        }

        private void OnTouchHelperUpdate()
        {
            // A null result means the tracked pointer is no longer active, which is treated as a
            // release.
            TouchData touch = InputManager.TouchHelper.GetActiveTouch(_pointerId);
            if (touch == null)
            {
                InputManager.TouchHelper.UpdateSignal.remove(OnTouchHelperUpdate);

                // A click needs both conditions: the finger never passed the drag threshold, and
                // the press lasted less than the click time.
                if (!_touchReachedMinimalOffset && Time.realtimeSinceStartup - _startTime < Settings.UIListDragAndDropBehaviourClickTime)
                {
                    _handler.OnItemClick(_itemIndex);
                }
                return;
            }

            Vector2 fingerPosition = TouchInfo.ScreenToPhysicalPostion(touch.Position);

            if (!_touchReachedMinimalOffset)
            {
                // The threshold is already squared, so it is compared with sqrMagnitude and no
                // square root is needed.
                if ((fingerPosition - _fingerPosition).sqrMagnitude > AppContext.ZoomSettings.EventSystemPixelDragThresholdSquared)
                {
                    _touchReachedMinimalOffset = true;
                }
            }
            // Leaving only sideways ends tracking with neither a drag nor a click. For example,
            // with x spanning 70..130, a move to (140, 200) unsubscribes and does nothing else.
            if (!_itemScreenRect.Contains(fingerPosition))
            {
                InputManager.TouchHelper.UpdateSignal.remove(OnTouchHelperUpdate);

                if(fingerPosition.y < _itemScreenRect.yMin || fingerPosition.y > _itemScreenRect.yMax)
                {
                    // начинаем Drag&Drop только если палец ушел ниже/выше вьюпорта
                    _handler.StartDragModeFromList(_itemIndex, _pointerId, _uiPosition);
                }
            }
        }

        protected override void destroy()
        {
            DragNotAvailable.removeAll();
            // Removed here as well in case a press is still being tracked when the behaviour is
            // destroyed.
            InputManager.TouchHelper.UpdateSignal.remove(OnTouchHelperUpdate);

            base.destroy();
        }
    }
}
