/*
 * Reports to a listener each list item that lies fully inside the viewport's width. While enabled,
 * it rechecks on every scroll position change, and once when the list view finishes initializing,
 * or at once if it already has. Configurate must supply the list and the listener before enable,
 * which checks both again. An item stays reported on every scroll event for as long as it remains
 * fully inside, so the listener may receive the same index many times.
 */
using System;
using System.Collections.Generic;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls;
using Brirerix.gui.controls.lists;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
    public class UIListVisibleItemsObserver<TListElementModel, TElementView, TListView> : UIBehavior where
        TElementView : Component where
        TListView : CompListView
    {
        private UiListView<TListElementModel, TElementView, TListView> _list;
        private UIListVisibleItemsObserver.IListener _listener;

        public UIListVisibleItemsObserver()
        {
        }

        public void Configurate(IUIMediator mediator, UiListView<TListElementModel, TElementView, TListView> list, UIListVisibleItemsObserver.IListener listener)
        {
            base.Configurate(mediator);

            // These checks run after base.Configurate, so the base has already been configured
            // even when one of them throws.
            if(list == null)
                throw new ArgumentException("list is null");
            if(listener == null)
                throw new ArgumentException("listener is null");

            _list = list;
            _listener = listener;
        }

        protected override void enable()
        {
            base.enable();

            if(_list == null)
                throw new Exception("list is null");
            if(_listener == null)
                throw new Exception("listener is null");

            _list.View.ScrollPositionChanged += OnScrollPositionChanged;
            // OnListInit removes itself from Initialized, so the initial update happens once per
            // subscription.
            if (!_list.View.IsInitialized)
            {
                _list.View.Initialized += OnListInit;
            }
            else
            {
                OnListInit();
            }
        }

        private void OnListInit()
        {
            // This also runs on the direct call from enable, where nothing was subscribed;
            // removing an absent handler from a C# event does nothing.
            _list.View.Initialized -= OnListInit;
            UpdateState();
        }

        private void OnScrollPositionChanged(double value)
        {
            UpdateState();
        }

        public void UpdateState()
        {
            List<OSAListDefaultViewHolder> visibleItems = _list.View.VisibleItems;
            float viewportWidth = _list.View.Viewport.rect.width;

            // No visible items means nothing to report.
            if (visibleItems == null)
            {
                return;
            }
            foreach (OSAListDefaultViewHolder viewHolder in visibleItems)
            {
                int itemIndex = viewHolder.ItemIndex;
                RectTransform rectTransform = viewHolder.Transform as RectTransform;
                if (rectTransform == null)
                {
                    continue;
                }
                float width = rectTransform.rect.width;
                // The left edge is anchoredPosition.x minus the pivot's share of the width. For
                // example, width 100, pivot 0.5 and anchored x 80 give a left edge at 30 and a
                // right edge at 130, which is skipped when the viewport is 120 wide.
                float rectPositionX = rectTransform.anchoredPosition.x - rectTransform.pivot.x * width;
                // Items clipped on either side are not reported; only horizontal fit is checked.
                if (rectPositionX < 0f || rectPositionX + width > viewportWidth)
                {
                    continue;
                }

                _listener.OnItemShown(itemIndex);
            }
        }

        protected override void disable()
        {
            _list.View.ScrollPositionChanged -= OnScrollPositionChanged;
            base.disable();
        }
    }
}
