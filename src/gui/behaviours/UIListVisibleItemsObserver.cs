/*
 * Holds the listener interface that the generic visible-items observer reports to.
 */
using UnityEngine;

namespace Brirerix.gui.behaviours
{
    public static class UIListVisibleItemsObserver
    {
        public interface IListener
        {
            void OnItemShown(int itemIndex);
        }
    }
}
