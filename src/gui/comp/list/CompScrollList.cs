/*
 * Tile-based scrolling list that turns the widget's own selection and click events into the signal
 * API shared with the other list components. Init hooks OnSelectObject and OnItemClick to private
 * handlers that re-dispatch through the select and click signals. OnDestroy unhooks those handlers
 * before the base teardown runs. Each item bound by SetData is also passed to the optional
 * Control. Which indices may be selected is decided by CanSelectedDelegate through the
 * CanBeSelected override.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Brirerix.gui.controls.lists;
using org.osflash.signals;
using UIWidgets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Brirerix.gui.comp.list
{
    [Obsolete]
    public class CompScrollList : TileViewCustom<ListViewItem, object>, IListComponent
    {

        private Signal<int> _onItemClickSignal;
        public Signal<int> OnItemClickSignal
        {
            get
            {
                return _onItemClickSignal ?? (_onItemClickSignal = new Signal<int>());
            }
        }
   
    private Signal<int, Transform, PointerEventData> _onItemDownSignal;
    private CompListUtils.CanSelected _canSelectedDelegate;
    private Signal<int> _onSelect = new Signal<int>();

    public CompScrollList() {
    }

    public Signal<int, Transform, PointerEventData> OnItemDownSignal {
        get {
            return _onItemDownSignal ?? (_onItemDownSignal = new Signal<int, Transform, PointerEventData>());
        }
    }

    public GameObject GameObject {
        get {
            return this.gameObject;
        }
    }

    public CompListUtils.CanSelected CanSelectedDelegate {
        set { _canSelectedDelegate = value; }
    }

    /// <summary>
    /// A null delegate allows every index.
    /// </summary>
    protected override bool CanBeSelected(int index) {
        return _canSelectedDelegate == null || _canSelectedDelegate(index);
    }

    public void Validate() {
        // Reports a missing item template through UIComp's assertion helper.
        if (DefaultItem == null)
            UIComp.PrintAssert("DefaultItem", this.gameObject, this);
    }

    public override void Init()
    {
        base.Init();

        // Removing before adding keeps repeated Init calls from registering the same handler
        // twice.
        OnSelectObject.RemoveListener(onItemSelected);
        OnSelectObject.AddListener(new UnityAction<int>(onItemSelected));

        OnItemClick.RemoveListener(onItemClicked);
        OnItemClick.AddListener(new UnityAction<int, ListViewItem>(onItemClicked));

        // Each scrollbar is enabled only when both the ScrollRect and that scrollbar exist, so a
        // list without a ScrollRect is left as is.
        ScrollRect scrollRect = gameObject.GetComponent<ScrollRect>();
        if(scrollRect != null && scrollRect.verticalScrollbar != null)
        {
            scrollRect.verticalScrollbar.enabled = true;
        }
        if (scrollRect != null && scrollRect.horizontalScrollbar != null)
        {
            scrollRect.horizontalScrollbar.enabled = true;
        }
    }

        private void onItemSelected(int index)
        {
            if (_onSelect == null) return;
            _onSelect.dispatch(index);
        }

        private void onItemClicked(int index, ListViewItem item) {

            // The click signal is created on first access to its getter, so a null signal means
            // there are no subscribers and nothing is dispatched.
            if (_onItemClickSignal == null) return;
            _onItemClickSignal.dispatch(index);
        }

        protected override void OnDestroy()
        {
            OnSelectObject.RemoveListener(onItemSelected);
            OnItemClick.RemoveListener(onItemClicked);
            if (_onSelect != null) _onSelect.removeAll();
            if (_onItemClickSignal != null) _onItemClickSignal.removeAll();
            base.OnDestroy();
        }

    protected override void SetData(ListViewItem component, object item) {
        // Control runs after the base binding, so its changes to the renderer are applied last.
        base.SetData(component, item);
        IUIList control = Control;
        if (control != null) {
            control.SetData(component.gameObject, item);
        }
    }

    public IUIList Control { get; set; }

    public Signal<int> OnSelectSignal {
        get {
            return _onSelect ?? (_onSelect = new Signal<int>());
        }
    }
  
    public GameObject GetRenderer(int index) {
            // Only pooled item instances are searched, and the method returns null when none of
            // them carries the requested index.
            foreach (var item in ComponentsPool.List()) {
                if(item.Index == index) {
                    return item.gameObject;
                }
            }
            return null;
    }
  }
}
