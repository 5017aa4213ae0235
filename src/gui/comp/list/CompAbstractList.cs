/*
 * Base list component that keeps a single selected index and forwards item clicks and pointer-down
 * events from list items to signals that are created on first access. Subclasses implement
 * updateData, which runs each time DataSource is assigned, and call onItemClick and onItemDown
 * from their item handlers. A click first dispatches the click signal and then tries Select.
 * Select changes the index only when it differs from the current one and the optional
 * CanSelectedDelegate allows it. OnDestroy clears the listeners of the select and pointer-down
 * signals.
 */
using System;
using System.Linq;
using DG.Tweening;
using Brirerix.gui.controls.lists;
using org.osflash.signals;
using UIWidgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Brirerix.gui.comp.list
{
    [Obsolete]
    public abstract class CompAbstractList : MonoBehaviour, IListComponent
    {

        private Signal<int> _onItemClicked;
        public Signal<int> OnItemClickSignal {
            get {
                return _onItemClicked ?? (_onItemClicked = new Signal<int>());
            }
        }

        private ObservableList<object> _data;
        private Signal<int, Transform, PointerEventData> _onItemDownSignal;
        private CompListUtils.CanSelected _canSelectedDelegate;

        public Signal<int, Transform, PointerEventData> OnItemDownSignal {
            get {
                return _onItemDownSignal ?? (_onItemDownSignal = new Signal<int, Transform, PointerEventData>());
            }
        }

        private Signal<int> _onSelect = new Signal<int>();
      
        public Signal<int> OnSelectSignal {
            get {
                return _onSelect ?? (_onSelect = new Signal<int>());
            }
        }

        /// <summary>
        /// -1 means nothing is selected, and Deselect restores it without dispatching the select
        /// signal.
        /// </summary>
        private int _selectedItem = -1;

        public int SelectedIndex {
            get { return _selectedItem; }
        }

        public CompListUtils.CanSelected CanSelectedDelegate {
            set { _canSelectedDelegate = value; }
        }

        /// <summary>
        /// Re-selecting the current index returns early, so clicking item 3 twice dispatches the
        /// select signal only once.
        /// </summary>
        public void Select(int index) {
            if (_selectedItem == index)
                return;
            if (!canSelected(index))
                return;
            _selectedItem = index;
            _onSelect.dispatch(index);
        }

        public void Deselect() {
            _selectedItem = -1;
        }

        /// <summary>
        /// With no delegate set, every index is selectable.
        /// </summary>
        private bool canSelected(int index) {
            return _canSelectedDelegate == null || _canSelectedDelegate(index);
        }

        public GameObject GameObject {
            get {
                return this.gameObject;
            }
        }

        public virtual void Validate() {
        }

        protected abstract void updateData();

        public ObservableList<object> DataSource {
            get { 
                return _data; 
            }
            set {
                _data = value;
                // updateData runs on every assignment, even when the same list is assigned again.
                updateData();
            }
        }

        protected void onItemClick(ListViewItem item) {
            if (_onItemClicked != null)
                _onItemClicked.dispatch(item.Index);
            Select(item.Index);
        }

        protected void onItemDown(ListViewItem item, PointerEventData e) {
            // The signal only exists once the getter has been read, so a null signal means there
            // are no subscribers and nothing is dispatched.
            if (_onItemDownSignal == null)
                return;
            _onItemDownSignal.dispatch(item.Index, item.transform, e);
        }

        protected virtual void OnDestroy() {
            if (_onSelect != null)
                _onSelect.removeAll();
            if (_onItemDownSignal != null)
                _onItemDownSignal.removeAll();
        }

        public IUIList Control { get; set; }
        public abstract GameObject GetRenderer(int index);
    }
}
