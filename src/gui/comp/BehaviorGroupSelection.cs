/*
 * Keeps one selected index for a group of item views and turns their click and pointer-down
 * callbacks into signals. A click notifies click listeners first, then calls Select. Select
 * ignores the current index or one the CanSelected gate refuses; otherwise it stores the index and
 * fires the select signal. The click and down signals exist only after their properties are first
 * read, so earlier events reach nobody. Destroy drops all listeners and the gate.
 */
using org.osflash.signals;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.comp
{
    public class BehaviorGroupSelection
    {
        public delegate bool CanSelected(int index);

        private Signal<int> _onSelect = new Signal<int>();
        private Signal<int> _onItemClickSignal;
        private CanSelected CanSelectedDelegate;
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        private int _selectedItem = -1;
        private Signal<int, Transform, PointerEventData> _onItemDownSignal;

        public BehaviorGroupSelection()
        {
        }

        public void Destroy()
        {
            _onSelect?.removeAll();
            _onItemClickSignal?.removeAll();
            _onItemDownSignal?.removeAll();
            CanSelectedDelegate = null;
        }
        

        public Signal<int> OnItemClickSignal => _onItemClickSignal ?? (_onItemClickSignal = new Signal<int>());
        public Signal<int, Transform, PointerEventData> OnItemDownSignal => _onItemDownSignal ?? (_onItemDownSignal = new Signal<int, Transform, PointerEventData>());

        public Signal<int> OnSelectSignal => _onSelect ?? (_onSelect = new Signal<int>());
        

        public int SelectedIndex => _selectedItem;

        public void onViewClick(int dataIndex, PointerEventData evt)
        {
            // Runs before Select, so click listeners still read the previous SelectedIndex.
            _onItemClickSignal?.dispatch(dataIndex);
            Select(dataIndex);
        }

        public void onViewDown(int dataIndex, Transform transform, PointerEventData e)
        {
            _onItemDownSignal?.dispatch(dataIndex, transform, e);
        }

        public void Select(int index)
        {
            if (_selectedItem == index) return;
            if (!canSelected(index)) return;
            _selectedItem = index;
            _onSelect.dispatch(index);
        }

        public void Deselect(int index)
        {
            if (index == -1 || SelectedIndex != index) return;
            Deselect();
        }

        public void Deselect()
        {
            // Clears without dispatching, so OnSelectSignal listeners are not told; a later Select
            // of the old index passes the equality check and fires again.
            _selectedItem = -1;
        }

        private bool canSelected(int index)
        {
            return CanSelectedDelegate == null || CanSelectedDelegate(index);
        }
    }
}
