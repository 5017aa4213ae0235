/*
 * Obsolete list control exposing selection, item-click and item pointer-down signals, and a method
 * that applies an item to a GameObject.
 */
using Brirerix.gui.utils;
using org.osflash.signals;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.lists
{
    [System.Obsolete]
    public interface IUIList
    {
        Signal<int> OnSelect { get; }

        Signal<int> OnItemClicked { get; }

        Signal<int, Transform, PointerEventData> OnItemDownSignal { get; }

        void SetData(GameObject component, object item);
    }
}
