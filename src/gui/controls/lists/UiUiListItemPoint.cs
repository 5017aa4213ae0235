/*
 * List of ItemPoint entries whose renderers come from a UIBuilderItemPoint that holds the count
 * format.
 */
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.items;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.gui.controls.lists
{
    public class UiUiListItemPoint<TListView> : UiUiList<ItemPoint, TListView> where TListView : UnityEngine.MonoBehaviour, IListComponent
    {
        /// <summary>
        /// With no argument, counts use the CURRENT format.
        /// </summary>
        public UiUiListItemPoint() : this(ItemPointCountFormat.CURRENT)
        {
        }


        public UiUiListItemPoint(ItemPointCountFormat itemPointCountFormat)
        {
            RendererBuilder = new UIBuilderItemPoint
            {
                Format = itemPointCountFormat
            };
        }
        

        /// <summary>
        /// Only the builder's Format changes. Rows that already have a mediator are reused by
        /// SetData without another Build call.
        /// </summary>
        public void SetFormat(ItemPointCountFormat itemPointCountFormat)
        {
            if (RendererBuilder != null && RendererBuilder is UIBuilderItemPoint)
            {
                (RendererBuilder as UIBuilderItemPoint).Format = itemPointCountFormat;
            }
        }
    }
}
