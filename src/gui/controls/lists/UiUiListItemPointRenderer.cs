/*
 * List of ItemPoint entries whose renderers come from UIBuilderItemPointWithEmpty, holding the
 * count format.
 */
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.items;
using Brirerix.gui.utils;
using Brirerix.items;

namespace Brirerix.gui.controls.lists
{
    public class UiUiListItemPointRenderer<TListView> : UiUiList<ItemPoint, TListView> where TListView : UnityEngine.MonoBehaviour, IListComponent
    {
        /// <summary>
        /// Defaults to the CURRENT count format.
        /// </summary>
        public UiUiListItemPointRenderer() : this(ItemPointCountFormat.CURRENT)
        {
        }


        public UiUiListItemPointRenderer(ItemPointCountFormat itemPointCountFormat)
        {
            RendererBuilder = new UIBuilderItemPointWithEmpty
            {
                Format = itemPointCountFormat
            };
        }


        /// <summary>
        /// Changes only the builder's Format. Mediators already built for rendered GameObjects are
        /// reused by SetData and are not rebuilt.
        /// </summary>
        public void SetFormat(ItemPointCountFormat itemPointCountFormat)
        {
            if (RendererBuilder != null && RendererBuilder is UIBuilderItemPointWithEmpty)
            {
                (RendererBuilder as UIBuilderItemPointWithEmpty).Format = itemPointCountFormat;
            }
        }
    }
}
