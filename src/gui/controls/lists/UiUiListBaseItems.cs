/*
 * List of int items with no RendererBuilder, so SetData builds no item mediators unless one is
 * assigned.
 */
using Brirerix.gui.comp.list;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.lists
{
    public class UiUiListBaseItems<TListView> : UiUiList<int, TListView> where TListView : UnityEngine.MonoBehaviour, IListComponent
    {
        public UiUiListBaseItems()
        {}
    }
}
