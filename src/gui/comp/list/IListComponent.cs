/*
 * Obsolete list component contract: an observable data source, an IUIList control, signals for
 * selection, item click and item pointer-down with its transform and event data, index-based
 * selection, deselection and renderer lookup, validation, and a delegate that decides which items
 * can be selected.
 */
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using org.osflash.signals;
using UIWidgets;
using UnityEngine.EventSystems;
using UnityEngine;

namespace Brirerix.gui.comp.list
{
    [System.Obsolete]
    public interface IListComponent
    {
        ObservableList<object> DataSource { get; set; }

        IUIList Control { get; set; }

        Signal<int> OnSelectSignal { get; }

        Signal<int> OnItemClickSignal { get; }

        Signal<int, Transform, PointerEventData> OnItemDownSignal { get; }

        int SelectedIndex { get; }
        
        GameObject GetRenderer(int index);

        void Select(int index);
        void Deselect();
        
        GameObject GameObject { get; }

        void Validate();

        CompListUtils.CanSelected CanSelectedDelegate { set; }
    }
}
